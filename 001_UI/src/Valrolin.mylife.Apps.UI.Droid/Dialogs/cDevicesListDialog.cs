/*
 * Lists devices by id and lets the user pick one to add, reporting the chosen id, or null on
 * cancel. OnAttach builds display strings from the ids and binds them to a ListView through an
 * ArrayAdapter. It keeps the add button disabled until a row is checked. The add handler returns
 * the id at the checked position from the original list. With a single device, that row is
 * pre-selected. The dialog is a non-cancelable AlertDialog on the current top activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform.WeakSubscription;

using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    public class cDevicesListDialog : MvxDialogFragment 
    {
        private Action<String> moFunction;
        
        public void OnAttach(Context poContext, Action<String> poFunction, List<String> poDevicesList)
        {
            base.OnAttach(poContext);
            
            AlertDialog loDialog = null;
            
            moFunction = poFunction;
            var loCurrentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();

            View loLayoutInflater = Android.Views.LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.layout_DeviceList, null);
            AlertDialog.Builder loAlertDialogBuilder = new AlertDialog.Builder(loCurrentActivity.Activity);
            loAlertDialogBuilder.SetView(loLayoutInflater);

            var loLoginResultMessageTextView = loLayoutInflater.FindViewById<TextView>(Resource.Id.txtMessage);
            var loNoButton = loLayoutInflater.FindViewById<Button>(Resource.Id.btnCancel);            
            var loYesButton = loLayoutInflater.FindViewById<Button>(Resource.Id.btnSync);

            // Display strings get a "GarvoDor " prefix, but the callback receives the unprefixed
            // entry at the same index. For example, input ["A1"] shows "GarvoDor A1", and choosing
            // it returns "A1". The two lists must therefore keep the same order and length.
            List<String> ltDeviceList = new List<String>();
            foreach (String XTem in poDevicesList)
            {                
                ltDeviceList.Add("GarvoDor " + XTem);
            }

            var loDevicesListView = loLayoutInflater.FindViewById<ListView>(Resource.Id.lvDevicesSyncList);
            ArrayAdapter<String> loArrayAdapter = new ArrayAdapter<String>(Android.App.Application.Context, Resource.Layout.layout_DeviceListItem, Resource.Id.txtDeviceId, ltDeviceList);
            loDevicesListView.Adapter = loArrayAdapter;

            // With exactly one device, row 0 is clicked programmatically through the UI thread.
            // This can reach the ItemClick handler that enables the add button.
            if (ltDeviceList.Count == 1)
            {
                loCurrentActivity.Activity.RunOnUiThread(() => { loDevicesListView.PerformItemClick(loDevicesListView, 0, loDevicesListView.GetItemIdAtPosition(0)); });
            }

            loLoginResultMessageTextView.Text = MylifeTranslation.UI_DeviceList_Dialog_Title;
            loYesButton.Text = MylifeTranslation.UI_Add_GarvoDor;
            loNoButton.Text = MylifeTranslation.UI_Cancel;

            // Cancel reports null instead of an id, so the caller must handle a null result.
            loNoButton.Click += (s, args) =>
            {
                moFunction(null);
                loDialog.Dismiss();
            };

            // A lone device is also marked checked directly, so the position read just below can
            // already be 0.
            if (poDevicesList.Count() == 1) loDevicesListView.SetItemChecked(0, true);

            // A negative checked position means no row is checked. In that case the add button
            // starts disabled.
            int liSelectedID = loDevicesListView.CheckedItemPosition;
            if (liSelectedID < 0)
            {
                loYesButton.Enabled = false;
            }

            // Re-reads the checked position at click time and ignores the press if nothing is
            // checked. Otherwise it reports the raw id from poDevicesList at that position.
            loYesButton.Click += (s, args) =>
            {
                liSelectedID = loDevicesListView.CheckedItemPosition;
                if (liSelectedID < 0) return;

                moFunction(poDevicesList[liSelectedID]);               
                loDialog.Dismiss();
            };

            // Enables the add button once a click leaves a row checked. Nothing here disables it
            // again afterwards.
            loDevicesListView.ItemClick += (sender, e) =>
            {
                liSelectedID = loDevicesListView.CheckedItemPosition;
                if (liSelectedID < 0) return;

                loYesButton.Enabled = true;
            };

            loAlertDialogBuilder.SetCancelable(false);
            loDialog = loAlertDialogBuilder.Create();
            loDialog.Show();
        }
    }
}

/*
 * Lets the user resolve a mismatch between profile data held in the app and in the cloud,
 * reporting Online, Local or Cancel. OnAttach stores the callback. It then hands all view work to
 * RunOnUiThread on the top activity. That work inflates the layout, sets translated texts, wires
 * each button to its value and shows a non-cancelable AlertDialog. Because building happens inside
 * that lambda, the dialog may appear after OnAttach returns when the call comes from another
 * thread.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Droid.Support.V4;

using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    public class cChooseOnlineOrLocalProfileToKeepDialog : MvxDialogFragment 
    {
        private Action<ChooseOnlineOrLocalProfileToKeep> moFunction;

        public void OnAttach(Context poContext, Action<ChooseOnlineOrLocalProfileToKeep> poFunction)
        {
            base.OnAttach(poContext);
            // Declared outside the UI-thread lambda and assigned inside it, at Create, before
            // Show. The click handlers capture it and use it to dismiss.
            AlertDialog loDialog = null;

            moFunction = poFunction;
            var loMvxTopActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            // Android views must be touched on the UI thread; RunOnUiThread runs the block at once
            // when already on that thread, and otherwise posts it there.
            loMvxTopActivity.Activity.RunOnUiThread(() =>
            {
                var loLayoutInflater = LayoutInflater.From(Application.Context);
                var loImportandMessageView = loLayoutInflater.Inflate(Resource.Layout.layout_CloudtoKeepDialog, null);
                AlertDialog.Builder loAlertDialogBuilder = new AlertDialog.Builder(loMvxTopActivity.Activity);
                loAlertDialogBuilder.SetView(loImportandMessageView);

                var loTitle = loImportandMessageView.FindViewById<TextView>(Resource.Id.txtPersonalDataTitle);
                var loLocal = loImportandMessageView.FindViewById<Button>(Resource.Id.btnUseThisApp);
                var loOnline = loImportandMessageView.FindViewById<Button>(Resource.Id.btnUseCloud);
                var loCancel = loImportandMessageView.FindViewById<Button>(Resource.Id.btnCancel);
                
                loTitle.Text = MylifeTranslation.UI_PersonalDataOnlineLocalMismatch;
                loLocal.Text = MylifeTranslation.UI_KeepApp;
                loCancel.Text = MylifeTranslation.UI_Cancel;
                loOnline.Text = MylifeTranslation.UI_MylifeCloud;

                // The cloud button maps to Online, keep-app to Local, and cancel to Cancel. Each
                // calls back before dismissing.
                loOnline.Click += (s, args) =>
                {
                    moFunction(ChooseOnlineOrLocalProfileToKeep.Online);
                    loDialog.Dismiss();
                };

                loLocal.Click += (s, args) =>
                {
                    moFunction(ChooseOnlineOrLocalProfileToKeep.Local);
                    loDialog.Dismiss();
                };

                loCancel.Click += (s, args) =>
                {
                    moFunction(ChooseOnlineOrLocalProfileToKeep.Cancel);
                    loDialog.Dismiss();
                };

                // Not cancelable, so the mismatch must be answered through a button.
                loAlertDialogBuilder.SetCancelable(false);
                loDialog = loAlertDialogBuilder.Create();
                loDialog.Show();
            });
        }
    }
}

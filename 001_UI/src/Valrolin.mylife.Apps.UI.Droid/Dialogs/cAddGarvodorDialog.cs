/*
 * Offers to add a device during setup and reports the choice as a Boolean: true for the add
 * button, false for skip. OnAttach inflates the layout and sets translated texts. It wires both
 * buttons to call the stored callback and then dismiss. Last, it shows a non-cancelable
 * AlertDialog built on the top activity resolved through MvvmCross.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text.Method;
using Android.Views;
using Android.Widget;

using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform.WeakSubscription;

using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Droid.Helper;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    public class cAddGarvodorDialog : MvxDialogFragment
    {
        private Action<Boolean> moFunction;
        
        public void OnAttach(Context poContext, Action<Boolean> poFunction)
        {
            base.OnAttach(poContext);
            
            var Imgobj = new cImageFromFileSystem();
            // Captured by the click lambdas below. It is only assigned at Create, which runs
            // before Show, so it is non-null whenever a button can be pressed.
            AlertDialog loDialog = null;

            moFunction = poFunction;
            
            var loCurrentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            View loLayoutInflater = Android.Views.LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.layout_AddGarvodorDialog, null);
            
            AlertDialog.Builder loAlertDialogBuilder = new AlertDialog.Builder(loCurrentActivity.Activity);
            loAlertDialogBuilder.SetView(loLayoutInflater);

            var loAddDeviceMessageTextView = loLayoutInflater.FindViewById<TextView>(Resource.Id.txtDialogMessage);
            var loYes = loLayoutInflater.FindViewById<Button>(Resource.Id.btnYes);
            var loNo = loLayoutInflater.FindViewById<Button>(Resource.Id.btnNo);

            loAddDeviceMessageTextView.Text = MylifeTranslation.UI_SetupAddGarvodorText;
            loYes.Text = MylifeTranslation.UI_AddGarvodor;
            loNo.Text = MylifeTranslation.UI_Skip;

            // Each handler calls back first and dismisses afterwards, so the caller's reaction
            // runs while the dialog is still on screen.
            loYes.Click += (s, args) =>
            {
                moFunction(true);
                loDialog.Dismiss();
            };

            loNo.Click += (s, args) =>
            {
                moFunction(false);
                loDialog.Dismiss();
            };

            // Non-cancelable, so back or outside taps cannot close the dialog without a true or
            // false answer.
            loAlertDialogBuilder.SetCancelable(false);
            loDialog = loAlertDialogBuilder.Create();
            loDialog.Show();
        }
    }
}

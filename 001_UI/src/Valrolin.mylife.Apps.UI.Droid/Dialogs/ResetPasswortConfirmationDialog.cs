/*
 * Asks the user to confirm a password reset, showing a message the caller passes in, and reports
 * the choice as a Boolean. OnAttach does all of the work. It runs the base attach and inflates the
 * confirmation layout. It fills the message and the translated labels, then wires OK to report
 * true and Cancel to report false. Last, it builds and shows a non-cancelable AlertDialog on the
 * current top activity. The callback is kept in a field so the click handlers can reach it.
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
using MvvmCross.Platform.WeakSubscription;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.UI.Droid.Helper;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    public class ResetPasswortConfirmationDialog : MvxDialogFragment
    {
        private Action<Boolean> moFunction;
        
        public void OnAttach(Context poContext, Action<Boolean> poFunction, String ptMessage)
        {
            base.OnAttach(poContext);
            
            var Imgobj = new cImageFromFileSystem();
            // Declared as null before the handlers so the lambdas can capture it. It is assigned
            // at Create, before Show, so it is set by the time any button can be clicked.
            AlertDialog loDialog = null;            

            moFunction = poFunction;
            var loCurrentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            View loLayoutInflater = Android.Views.LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.layout_ResetPasswordConfirmation, null);

            // The builder uses the top activity resolved through MvvmCross, because an alert
            // dialog needs an activity window. The layout itself is inflated from the application
            // context.
            AlertDialog.Builder loAlertDialogBuilder = new AlertDialog.Builder(loCurrentActivity.Activity);
            loAlertDialogBuilder.SetView(loLayoutInflater);

            var ltxEmailAddressTextView = loLayoutInflater.FindViewById<TextView>(Resource.Id.ltxEmailAddressLabel);
            var loMessageTextView = loLayoutInflater.FindViewById<TextView>(Resource.Id.txtMessage);
            var loOk = loLayoutInflater.FindViewById<Button>(Resource.Id.btnOK);
            var loCancel = loLayoutInflater.FindViewById<Button>(Resource.Id.btnCancel);

            loMessageTextView.Text = ptMessage;
            ltxEmailAddressTextView.Text = MylifeTranslation.UI_EmailAddress;
            loOk.Text = MylifeTranslation.UI_Confirm;
            loCancel.Text = MylifeTranslation.UI_Cancel;

            loCancel.Click += (s, args) =>
            {
                moFunction(false);
                loDialog.Dismiss();
            };

            loOk.Click += (s, args) =>
            {
                moFunction(true);
                loDialog.Dismiss();
            };

            // With cancel disabled, the back key and outside touches do not close the dialog, so
            // the user has to press a button to close it and trigger the callback.
            loAlertDialogBuilder.SetCancelable(false);
            loDialog = loAlertDialogBuilder.Create();
            loDialog.Show();
        }
    }
}

/*
 * Offers options to a user who is not logged in and reports Login, CreateAccount or Cancel.
 * OnAttach inflates the layout and sets translated texts. It wires each of the three buttons to
 * its value followed by dismiss. Last, it shows a non-cancelable AlertDialog built on the current
 * top activity.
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
    public class cNotLoggedInOptionsDialog : MvxDialogFragment
    {
        private Action<eNotLoggedInOptions> moFunction;

        public void OnAttach(Context poContext, Action<eNotLoggedInOptions> poFunction)
        {
            base.OnAttach(poContext);

            // Captured by the click handlers and assigned at Create, which precedes Show, so it is
            // non-null when a button is pressed.
            AlertDialog loDialog = null;

            moFunction = poFunction;
            var loCurrentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            View loLayoutInflater = Android.Views.LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.layout_NotLoggedInOptionsDialog, null);
            AlertDialog.Builder loAlertDialogBuilder = new AlertDialog.Builder(loCurrentActivity.Activity);
            loAlertDialogBuilder.SetView(loLayoutInflater);

            var loMessageTextView = loLayoutInflater.FindViewById<TextView>(Resource.Id.txtMessage);
            var loLogin = loLayoutInflater.FindViewById<Button>(Resource.Id.btnSignin);
            var loCreateAccount = loLayoutInflater.FindViewById<Button>(Resource.Id.btnRegister);
            var loCancel = loLayoutInflater.FindViewById<Button>(Resource.Id.btnCancel);

            loMessageTextView.Text = MylifeTranslation.UI_NotLoggedInDialogLabel;
            loLogin.Text = MylifeTranslation.UI_LoginToMylifeCloud;
            loCreateAccount.Text = MylifeTranslation.UI_CreateCloudAccount;
            loCancel.Text = MylifeTranslation.UI_Cancel;

            // Sign-in maps to Login, register to CreateAccount, and cancel to Cancel. The callback
            // runs before the dialog is dismissed.
            loLogin.Click += (sender, args) =>
            {
                moFunction(eNotLoggedInOptions.Login);
                loDialog.Dismiss();
            };

            loCreateAccount.Click += (sender, args) =>
            {
                moFunction(eNotLoggedInOptions.CreateAccount);
                loDialog.Dismiss();
            };

            loCancel.Click += (sender, args) =>
            {
                moFunction(eNotLoggedInOptions.Cancel);
                loDialog.Dismiss();
            };

            // Cancel is off, so back and outside taps do not close the dialog without an option
            // being reported.
            loAlertDialogBuilder.SetCancelable(false);
            loDialog = loAlertDialogBuilder.Create();
            loDialog.Show();
        }
    }
}

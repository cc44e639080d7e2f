/*
 * Shows the rate-app prompt as a non-cancelable AlertDialog and reports the user's choice to a
 * callback. The work happens in an OnAttach overload that takes the callback, so a caller must
 * call that overload. The dialog is built on the current top activity with translated texts. Each
 * button first passes its choice to the callback and then dismisses the dialog.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Droid.Support.V4;

using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    /// <summary>
    /// Asks the user to rate the app: rate (Positive) or remind later (Negative).
    /// </summary>
    public class cRateAppDialog : MvxDialogFragment
    {
        private Action<ChooseRateApp> moFunction;

        public void OnAttach(Context poContext, Action<ChooseRateApp> poFunction)
        {
            base.OnAttach(poContext);

            // The dialog is declared as null first so the click lambdas can capture it. It is
            // assigned before Show, so no click can see null.
            AlertDialog loDialog = null;

            moFunction = poFunction;
            var loCurrentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            View loLayoutInflater = Android.Views.LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.cRateAppDialog, null);
            // The builder uses the top activity, because an Android dialog needs an activity
            // window and not the application context.
            AlertDialog.Builder loAlertDialogBuilder = new AlertDialog.Builder(loCurrentActivity.Activity);
            loAlertDialogBuilder.SetView(loLayoutInflater);

            var loMessageTextView = loLayoutInflater.FindViewById<TextView>(Resource.Id.Popup_cRateAppDialog_TextLabel);
            var loPositive = loLayoutInflater.FindViewById<Button>(Resource.Id.Popup_cRateAppDialog_Positive);
            var loNegative = loLayoutInflater.FindViewById<Button>(Resource.Id.Popup_cRateAppDialog_Negative);

            loMessageTextView.Text = MylifeTranslation.UI_RateReminderPrompt;
            loPositive.Text = MylifeTranslation.UI_RateReminderRate;
            // This button is labelled Close but reports ChooseRateApp.Negative.
            loNegative.Text = MylifeTranslation.UI_Close;

            loPositive.Click += (sender, args) =>
            {
                moFunction(ChooseRateApp.Positive);
                loDialog.Dismiss();
            };

            loNegative.Click += (sender, args) =>
            {
                moFunction(ChooseRateApp.Negative);
                loDialog.Dismiss();
            };

            // The back key and outside taps do not close the dialog. Only the two buttons end it,
            // so the callback always gets one choice.
            loAlertDialogBuilder.SetCancelable(false);
            loDialog = loAlertDialogBuilder.Create();
            loDialog.Show();
        }
    }
}

/*
 * Shows a last bolus entry from the logbook, taking its value and timestamp from a
 * cLastBolusConfirmationDialogModel, and asks the user to confirm it. Yes reports true and No
 * reports false through the callback given to OnAttach, and each press dismisses the dialog. The
 * title, message and button texts come from the translation resources; only the value and
 * timestamp come from the model.
 */
using System;

using Android.Content;
using Android.Views;
using Android.Widget;

using MvvmCross.Droid.Support.V4;

using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService;

using Button = Android.Widget.Button;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    public class cLastBolusConfirmationDialog : MvxDialogFragment
    {
        private Action<bool> moFunction;

        public void OnAttach(Context poContext, Action<bool> poFunction, cLastBolusConfirmationDialogModel pdLastBolus)
        {
            base.OnAttach(poContext);

            // Captured by both lambdas and set by Create before Show.
            Android.App.AlertDialog loDialog = null;

            moFunction = poFunction;

            MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity loTopActivity = MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>();

            View loView = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.hmi_review_lastbolusconfirmation, null);

            Android.App.AlertDialog.Builder loDialogBuilder = new Android.App.AlertDialog.Builder(loTopActivity.Activity);

            loDialogBuilder.SetView(loView);
            TextView loLastBolusDateTime;
            TextView loLastBolusValue;
            TextView loText = loView.FindViewById<TextView>(Resource.Id.hmi_review_lastbolusconfirmation_title);
            loLastBolusDateTime = loView.FindViewById<TextView>(Resource.Id.hmi_review_lastbolusconfirmation_datetime);
            TextView loLabelMessage = loView.FindViewById<TextView>(Resource.Id.hmi_review_lastbolusconfirmation_message);

            loLastBolusValue = loView.FindViewById<TextView>(Resource.Id.hmi_review_lastbolusconfirmation_value);

            Button loOtherValueButton = loView.FindViewById<Button>(Resource.Id.hmi_review_lastbolusconfirmation_othervalue);
            Button loOkButton = loView.FindViewById<Button>(Resource.Id.hmi_review_lastbolusconfirmation_ok);

            loLabelMessage.Text = MylifeTranslation.MSG_LastBolusConfirm;
            // The value is shown through its own ToString, with no further formatting applied
            // here.
            loLastBolusValue.Text = pdLastBolus.LastBolus.ToString();

            loOkButton.Text = MylifeTranslation.UI_Yes;
            loOtherValueButton.Text = MylifeTranslation.UI_No;
            loText.Text = MylifeTranslation.UI_LastBolusInYourLogbook;
            // Date and time are joined by one space. Both parts use the current culture's short
            // patterns, so their layout changes with the locale.
            loLastBolusDateTime.Text = pdLastBolus.Timestamp.ToShortDateString() + @" " + pdLastBolus.Timestamp.ToShortTimeString();

            // The No button, held as loOtherValueButton, reports false.
            loOtherValueButton.Click += (s, args) =>
            {
                moFunction(false);
                loDialog.Dismiss();
            };
            loOkButton.Click += (s, args) =>
            {
                moFunction(true);
                loDialog.Dismiss();
            };

            // The dialog is non-cancelable, so the callback is reached only through Yes or No.
            loDialogBuilder.SetCancelable(false);

            loDialog = loDialogBuilder.Create();
            loDialog.Show();
        }
    }
}

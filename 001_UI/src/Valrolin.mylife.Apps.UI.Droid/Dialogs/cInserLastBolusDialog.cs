/*
 * Shows a caller-supplied message with a Yes button and a second button labelled with the
 * translated calculate-without-IoB text. Yes reports true and the other button reports false
 * through the callback stored in moFunction, and both buttons dismiss the dialog.
 */
using System;

using Android.Content;
using Android.Views;
using Android.Widget;

using MvvmCross.Droid.Support.V4;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    public class cInserLastBolusDialog : MvxDialogFragment
    {
        private Action<bool> moFunction;

        public void OnAttach(Context poContext, Action<bool> poFunction, string ptMessage)
        {
            base.OnAttach(poContext);

            // Captured by both lambdas; Create assigns it before Show, so it is set before any
            // click.
            Android.App.AlertDialog loDialog = null;

            moFunction = poFunction;

            MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity loTopActivity = MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>();

            View loView = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.hmi_review_ioblastbolus, null);

            Android.App.AlertDialog.Builder loDialogBuilder = new Android.App.AlertDialog.Builder(loTopActivity.Activity);

            loDialogBuilder.SetView(loView);
            TextView loText = loView.FindViewById<TextView>(Resource.Id.DialogReviewInsertLastBolus_Message);
            Button loYesButton = loView.FindViewById<Button>(Resource.Id.DialogReviewInsertLastBolus_Yes);
            Button loCancelButton = loView.FindViewById<Button>(Resource.Id.DialogReviewInsertLastBolus_No);

            loYesButton.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_Yes;
            loCancelButton.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_CalculateWithoutIoB;
            loText.Text = ptMessage;

            loCancelButton.Click += (s, args) =>
            {
                moFunction(false);
                loDialog.Dismiss();
            };
            loYesButton.Click += (s, args) =>
            {
                moFunction(true);
                loDialog.Dismiss();
            };

            // With cancel disabled, back-key and outside taps are ignored, so the callback gets an
            // answer only through the two buttons.
            loDialogBuilder.SetCancelable(false);

            loDialog = loDialogBuilder.Create();
            loDialog.Show();
        }
    }
}

/*
 * Shows a non-cancelable alert saying the bolus calculator is not enabled, with a link button and
 * a cancel button, and reports the user's choice through the callback given to OnAttach. The
 * callback and the created dialog are kept in fields so that both the cancel lambda and the named
 * click handler can reach them. This OnAttach overload is not an override, so the framework never
 * calls it and the caller must invoke it to build and show the dialog.
 */
namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    using System;

    using Android.Content;
    using Android.Widget;
    using Android.Views;

    using MvvmCross.Platform.Droid.Platform;

    using MvvmCross.Droid.Support.V4;

    using MvvmCross.Platform;
    using Valrolin.mylife.Apps.Resources.AppLanguage;

    public class cBolusCalculatorDisabledDialog : MvxDialogFragment
    {
        private Android.App.AlertDialog loDialog;
        
        /// <summary>
        /// Receives true when the link button is pressed and false on cancel; either press also
        /// dismisses the dialog.
        /// </summary>
        private Action<bool> moUserAnswer;

        public void OnAttach(Context poContext, Action<bool> poUserAnswer)
        {
            moUserAnswer = poUserAnswer;
            
            base.OnAttach(poContext);

            IMvxAndroidCurrentTopActivity loTopActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();

            View loView = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.hmi_bc_disabled, null);

            // The builder uses the current top activity rather than the application context,
            // because a dialog needs an activity window to be shown.
            Android.App.AlertDialog.Builder loDialogBuilder = new Android.App.AlertDialog.Builder(loTopActivity.Activity);
            
            loDialogBuilder.SetView(loView);
            TextView loText = loView.FindViewById<TextView>(Resource.Id.bc_disabled_message);
            Button loOKButton = loView.FindViewById<Button>(Resource.Id.bc_disabled_go_to_sett_link);
            Button loCancelButton = loView.FindViewById<Button>(Resource.Id.bc_disabled_cancel_button);
            
            string lsMsgOk = MylifeTranslation.UI_GoToBolusCalcLink;
            loOKButton.Text = lsMsgOk;
            loOKButton.Click += LoText_Click;

            loText.Text = MylifeTranslation.Msg_BoluscalcNotEnabled;
            loCancelButton.Text = MylifeTranslation.UI_Cancel;

            loCancelButton.Click += (s, args) =>
            {
                moUserAnswer(false);
                loDialog.Dismiss();
            };
            
            loDialogBuilder.SetCancelable(false);

            loDialog = loDialogBuilder.Create();
            loDialog.Show();
        }

        private void LoText_Click(object sender, EventArgs e)
        {
            moUserAnswer(true);
            loDialog.Dismiss();
        }
    }
}

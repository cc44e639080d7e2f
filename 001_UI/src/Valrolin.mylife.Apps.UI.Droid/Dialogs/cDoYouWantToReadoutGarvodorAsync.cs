/*
 * Asks whether to import data from a Garvodor and maps three answers onto
 * eWantToReadoutGarvodorAction values: YES, NO and CANCEL. All texts, including the message, come
 * from the translation resources, so the caller supplies only the callback. Each button passes its
 * value to the callback and then dismisses the non-cancelable dialog, so each press delivers
 * exactly one value.
 */
using System;

using Android.Content;
using Android.Views;
using Android.Widget;

using MvvmCross.Droid.Support.V4;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    using Services = Valrolin.mylife.Apps.Services;

    public class cDoYouWantToReadoutGarvodorAsync : MvxDialogFragment
    {
        private Action<Services.UIService.eWantToReadoutGarvodorAction> moFunction;

        public void OnAttach(Context poContext, Action<Services.UIService.eWantToReadoutGarvodorAction> poFunction)
        {
            base.OnAttach(poContext);

            // Local variable captured by the three lambdas; Create sets it before Show.
            Android.App.AlertDialog loDialog = null;

            moFunction = poFunction;

            MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity loTopActivity = MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>();

            View loView = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.hmi_readout_garvodor, null);

            Android.App.AlertDialog.Builder loDialogBuilder = new Android.App.AlertDialog.Builder(loTopActivity.Activity);

            loDialogBuilder.SetView(loView);
            TextView loText = loView.FindViewById<TextView>(Resource.Id.DialogHMIAskReadoutGarvodor_Message);
            // loOKButton is bound to the DontImport view and reports NO.
            Button loOKButton = loView.FindViewById<Button>(Resource.Id.DialogHMIAskReadoutGarvodor_DontImport);
            Button loYesButton = loView.FindViewById<Button>(Resource.Id.DialogHMIAskReadoutGarvodor_YesPlease);
            // The cancel view is a third choice, separate from NO, so the callback receives a
            // distinct CANCEL value for it.
            Button loCancelButton = loView.FindViewById<Button>(Resource.Id.DialogHMIAskReadoutGarvodor_Cancel);

            loYesButton.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_ImportGarvodor;
            loOKButton.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_DontImport;
            loText.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_GarvodorReadoutMessage;
            loCancelButton.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_GarvodorReadoutCancel;

            loOKButton.Click += (s, args) =>
            {
                moFunction(Services.UIService.eWantToReadoutGarvodorAction.NO);
                loDialog.Dismiss();
            };
            loYesButton.Click += (s, args) =>
            {
                moFunction(Services.UIService.eWantToReadoutGarvodorAction.YES);
                loDialog.Dismiss();
            };

            loCancelButton.Click += (s, args) =>
            {
                moFunction(Services.UIService.eWantToReadoutGarvodorAction.CANCEL);
                loDialog.Dismiss();
            };


            // Disabling cancel means back-key or outside taps never reach the callback, so the
            // user must press one of the three buttons.
            loDialogBuilder.SetCancelable(false);

            loDialog = loDialogBuilder.Create();
            loDialog.Show();
        }
    }
}

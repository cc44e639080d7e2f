/*
 * Asks whether to exit, showing a caller-supplied message with an Exit button and a Back button
 * whose texts come from the translation resources. Exit passes true and Back passes false to the
 * callback handed to OnAttach, and each button then dismisses the dialog. The OnAttach overload is
 * not an override, so the framework does not call it; the caller must invoke it to build and show
 * the dialog.
 */
using System;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    using Android.Content;
    using Android.Widget;
    using Android.Views;

    using MvvmCross.Droid.Support.V4;

    public class DoYouWantToExitDialog : MvxDialogFragment
    {
        private Action<bool> moFunction;
        
        /// <summary>
        /// Called when [attach].
        /// </summary>
        /// <param name="poContext">The po context.</param>
        public void OnAttach(Context poContext, Action<bool> poFunction, string ptMessageText)
        {
            base.OnAttach(poContext);

            // Captured by both click lambdas before it is assigned. Create sets it ahead of Show,
            // so no click can see null.
            Android.App.AlertDialog loDialog = null;
                        
            moFunction = poFunction;

            MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity loTopActivity = MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>();

            View loView = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.hmi_square_button_warning_subheader_yes_no, null);

            Android.App.AlertDialog.Builder loDialogBuilder = new Android.App.AlertDialog.Builder(loTopActivity.Activity);

            loDialogBuilder.SetView(loView);
            TextView loText = loView.FindViewById<TextView>(Resource.Id.square_button_warning_subheader_yes_no_text);
            Button loOKButton = loView.FindViewById<Button>(Resource.Id.square_button_warning_subheader_yes_no_exitbutton);
            Button loCancelButton = loView.FindViewById<Button>(Resource.Id.square_button_warning_subheader_yes_no_cancelbutton);
            
            loText.Text = ptMessageText;
                        
            loOKButton.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_Exit;
            loCancelButton.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_Back;

            loCancelButton.Click += (s, args) =>
            {
                moFunction(false);
                loDialog.Dismiss();
            };
            loOKButton.Click += (s, args) =>
            {
                moFunction(true);
                loDialog.Dismiss();
            };

            // With cancel disabled, the back key and outside taps do nothing, leaving the two
            // buttons as the way out.
            loDialogBuilder.SetCancelable(false);

            loDialog = loDialogBuilder.Create();
            loDialog.Show();
        }
    }
}

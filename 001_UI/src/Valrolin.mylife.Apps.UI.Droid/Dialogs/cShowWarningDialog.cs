/*
 * Shows a caller-supplied warning in a non-cancelable dialog with one OK button. Pressing OK runs
 * an optional asynchronous callback and then dismisses the dialog. The callback is a Func<Task>
 * that may be null; in that case the null-conditional call skips it.
 */
using System;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    using System.Threading.Tasks;

    using Android.Content;
    using Android.Views;
    using Android.Widget;

    using MvvmCross.Droid.Support.V4;

    public class cShowWarningDialog : MvxDialogFragment
    {
        /// <summary>
        /// Called when [attach].
        /// </summary>
        /// <param name="poContext">The po context.</param>
        /// <param name="poUserAnswer">The po user answer.</param>
        public void OnAttach(Context poContext, Func<Task> poUserAnswer, string ptMessageText)
        {
            base.OnAttach(poContext);

            // Captured by the OK lambda; Create assigns it before Show.
            Android.App.AlertDialog loDialog = null;

            MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity loTopActivity = MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>();

            View loView = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.hmi_square_button_warning_subheader, null);

            Android.App.AlertDialog.Builder loDialogBuilder = new Android.App.AlertDialog.Builder(loTopActivity.Activity);

            loDialogBuilder.SetView(loView);
            TextView loText = loView.FindViewById<TextView>(Resource.Id.squarebutton_warningdialog_subheader);
            Button loOKButton = loView.FindViewById<Button>(Resource.Id.squarebutton_warningdialog_subheader_okbutton);

            loText.Text = ptMessageText;

            loOKButton.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_OK;

            loOKButton.Click += (s, args) =>
            {
                                // The returned task is not awaited, so Dismiss runs as soon as the
                                // delegate returns, whether or not the task has finished.
                                poUserAnswer?.Invoke();
                                loDialog.Dismiss();
            };

            // With cancel off, OK is the only way for the user to close the dialog, so the
            // callback runs only on that press.
            loDialogBuilder.SetCancelable(false);

            loDialog = loDialogBuilder.Create();
            loDialog.Show();
        }
    }
}

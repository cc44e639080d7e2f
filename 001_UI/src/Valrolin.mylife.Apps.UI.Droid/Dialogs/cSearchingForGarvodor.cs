/*
 * Shows a non-cancelable message, with a title, a hint text and no buttons, while searching for a
 * Garvodor. The dialog and both labels are kept in fields. After the OnAttach override has run,
 * ChangeDialogContent can replace the texts and Close can dismiss the dialog. Both methods
 * dereference these fields, so they must be called after OnAttach.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

using MvvmCross.Droid.Support.V4;

using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    public class cSearchingForGarvodor : MvxDialogFragment
    {
        private Android.App.AlertDialog loDialog;

        private TextView loLabel2;
        private TextView loLabel1;

        public override void OnAttach(Context poContext)
        {
            base.OnAttach(poContext);


            MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity loTopActivity = MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>();

            View loView = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.hmi_search_garvodor, null);

            Android.App.AlertDialog.Builder loDialogBuilder = new Android.App.AlertDialog.Builder(loTopActivity.Activity);

            loDialogBuilder.SetView(loView);
            loLabel1 = loView.FindViewById<TextView>(Resource.Id.HMISearch_TitleGarvodor);
            loLabel2 = loView.FindViewById<TextView>(Resource.Id.HMISearch_SwitchOnTx);

            loLabel1.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_SearchingYourGarvodor;
            loLabel2.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_PleaseMakeSureBluetoothOnGarvodor;

            loDialogBuilder.SetCancelable(false);

            loDialog = loDialogBuilder.Create();
            loDialog.Show();

        }
        /// <summary>
        /// Restores the default texts that ChangeDialogContent may have replaced, then dismisses
        /// the dialog.
        /// </summary>
        public void Close()
        {
            loLabel1.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_SearchingYourGarvodor;
            loLabel2.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_PleaseMakeSureBluetoothOnGarvodor;

            loDialog.Dismiss();
        }

        /// <summary>
        /// Updates the open dialog in place; no new dialog is created.
        /// </summary>
        public void ChangeDialogContent(string ptTitle, string ptText)
        {
            loLabel1.Text = ptTitle;
            loLabel2.Text = ptText;
        }
    }
}

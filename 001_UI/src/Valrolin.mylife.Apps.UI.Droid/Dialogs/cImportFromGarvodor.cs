/*
 * Shows a non-cancelable message, with no buttons, while data is imported from a Garvodor. The
 * dialog is built in the OnAttach override, which the fragment framework calls on attach. It is
 * kept in a field so that Close can dismiss it later.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

using MvvmCross.Droid.Support.V4;

using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.UI.Droid.Dialogs
{
    public class cImportFromGarvodor : MvxDialogFragment
    {
        private Android.App.AlertDialog loDialog;

        public override void OnAttach(Context poContext)
        {
            base.OnAttach(poContext);


            MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity loTopActivity = MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>();

            View loView = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.hmi_search_garvodor_readout, null);

            Android.App.AlertDialog.Builder loDialogBuilder = new Android.App.AlertDialog.Builder(loTopActivity.Activity);

            loDialogBuilder.SetView(loView);
            TextView loText = loView.FindViewById<TextView>(Resource.Id.DialogHMIReadOutGarvodor_GarvodorData);

            loText.Text = Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_ImportingDataFromGarvodor;

            // The dialog has no buttons and cancel is off, so nothing inside it can close it;
            // Close does.
            loDialogBuilder.SetCancelable(false);

            loDialog = loDialogBuilder.Create();
            loDialog.Show();

        }

        /// <summary>
        /// Valid only after OnAttach has run, because loDialog is null until then.
        /// </summary>
        public void Close()
        {
            loDialog.Dismiss();
        }
    }
}

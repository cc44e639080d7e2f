/*
 * Therapy settings activity that gives its view model an action for opening the diagnosis date
 * dialog, and sends the back button to the cancel command.
 */
using Android.App;
using Android.Content.PM;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Android.Views;
using ANN_Usability_Test.Droid;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTop,
        Label = "View for cSettingsTherapyViewModel",
        Theme = "@style/AppTheme",
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cSettingsTherapyView")]
    public class cSettingsTherapyView : cBaseActivity<cSettingsTherapyViewModel>
    {
        private const string mtDateDialogTag = "Date dialog";

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // Assigned before SetContentView, so the action exists before any binding in the
            // layout can invoke it.
            ViewModel.ShowDateDialogCommandAction = () =>
            {
                // If a dialog with this tag is already attached, only its view model is replaced,
                // so repeated requests do not stack dialogs; otherwise a new one is shown under
                // the tag.
                var loDateFragment = (cDateFragment)this.SupportFragmentManager.FindFragmentByTag(mtDateDialogTag);
                if (loDateFragment != null)
                {
                    loDateFragment.ViewModel = ViewModel.DiagnosisDate;
                }
                else
                {
                    loDateFragment = new cDateFragment
                    {
                        ViewModel = ViewModel.DiagnosisDate
                    };
                    loDateFragment.Show(this.SupportFragmentManager, mtDateDialogTag);
                }
            };

            SetContentView(Resource.Layout.therapy_settings);
        }

        public override void OnBackPressed()
        {
            // Base is not called, so closing the screen is left to ToolbarCancelCommand.
            ViewModel.ToolbarCancelCommand.Execute();
        }
    }
}

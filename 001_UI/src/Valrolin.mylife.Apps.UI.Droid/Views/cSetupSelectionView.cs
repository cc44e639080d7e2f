/*
 * Internal activity bound to cSetupSelectionViewModel that shows the setup_selection layout and
 * runs the view model's cancel command when back is pressed.
 */
using Android.App;
using ANN_Usability_Test.Droid;
using Android.Content.PM;
using Android.Views;
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTop,
        Label = "View for cSetupSelectionViewModel",
        Theme = "@style/AppTheme",
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cSetupSelectionView")]
    internal class cSetupSelectionView : cBaseActivity<cSetupSelectionViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.setup_selection);
        }

        public override void OnBackPressed()
        {
            // The cancel command runs first, then the default handling closes the activity.
            ViewModel.CancelCommand.Execute();
            base.OnBackPressed();
        }
    }
}

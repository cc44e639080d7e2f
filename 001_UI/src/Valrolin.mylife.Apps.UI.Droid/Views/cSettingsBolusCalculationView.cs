/*
 * Activity bound to cSettingsSuggestedBolusCalculatorViewModel that shows the timed_bolus_list
 * layout and sends the back button to the view model.
 */
using Android.App;
using Android.Content.PM;
using Android.Support.V7.Widget;
using Com.Telerik.Widget.List;
using Java.Util;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Droid.Adapters;
using Valrolin.mylife.Apps.UI.Droid.Helper;
using Valrolin.mylife.Apps.UI.Droid.Listener;
using Android.Views;
using ANN_Usability_Test.Droid;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTop,
        Label = "View for cSettingsBolusCalculationViewModel",
        Theme = "@style/AppTheme",
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cSettingsBolusCalculationView")]
    public class cSettingsBolusCalculationView : cBaseActivity<cSettingsSuggestedBolusCalculatorViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.timed_bolus_list);
        }

        /// <summary>
        /// Called when [back pressed].
        /// </summary>
        public override void OnBackPressed()
        {
            // Base is not called, so back does not close the activity by itself. Leaving is up to
            // ToolbarCancelCommand, the same path as the toolbar cancel.
            ViewModel.ToolbarCancelCommand.Execute();
        }
    }
}

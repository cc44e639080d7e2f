/*
 * Portrait-only activity bound to cSettingsDeviceManagementViewModel that shows the
 * device_management_view layout. It stays on the back stack, and SingleTop reuses an instance
 * already on top instead of starting a new one.
 */
using Android.App;
using Android.Widget;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using ANN_Usability_Test.Droid;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTop,
        Label = "View for cSettingsDeviceManagementViewModel",
        Theme = "@style/AppTheme",
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cSettingsDeviceManagementView")]
    public class cSettingsDeviceManagementView : cBaseActivity<cSettingsDeviceManagementViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.device_management_view);
        }

    }
}

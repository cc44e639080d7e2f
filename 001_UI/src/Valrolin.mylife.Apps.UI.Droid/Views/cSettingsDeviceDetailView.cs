/*
 * Portrait-only activity bound to cSettingsDeviceDetailViewModel that shows the device_detail_view
 * layout. It keeps its back stack entry, and SingleTop reuses an instance already at the top.
 */
using Android.App;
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
        Label = "View for cSettingsDeviceDetailViewModel",
        Theme = "@style/AppTheme",
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cSettingsDeviceDetailView")]
    public class cSettingsDeviceDetailView : cBaseActivity<cSettingsDeviceDetailViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.device_detail_view);
        }

    }
}

/*
 * Portrait-only activity built on cBaseSimpleActivity and bound to
 * cSettingsTargetICRatioDetailViewModel, showing the taget_icr_detail_view layout. With no
 * LaunchMode set, each launch may create a new instance.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Android.Content.PM;
using Android.Widget;
using ANN_Usability_Test.Droid;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTop,
        Label = "View for cSettingsTargetICRatioDetailViewModel",
        Theme = "@style/AppTheme",
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cSettingsTargetICRatioDetailView")]
    public class cSettingsTargetICRatioDetailView : cBaseSimpleActivity<cSettingsTargetICRatioDetailViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.taget_icr_detail_view);
        }
    }
}

/*
 * Portrait-only activity bound to cAppIsBlockedViewModel that shows the app_is_blocked layout.
 * NoHistory keeps it off the back stack once left, and SingleTop reuses an instance already at the
 * top instead of creating a new one.
 */
using Android.App;
using Android.Content.PM;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Android.OS;
using Android.Views;
using ANN_Usability_Test.Droid;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTop,
        Label = "View for cAppIsBlockedViewModel",
        Theme = "@style/AppTheme",
        NoHistory = true,
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cAppIsBlockedView")]
    public class cAppIsBlockedView : cBaseActivity<cAppIsBlockedViewModel>
    {
        protected override void OnCreate(Bundle poBundle)
        {
            base.OnCreate(poBundle);
            SetContentView(Resource.Layout.app_is_blocked);
        }
    }
}

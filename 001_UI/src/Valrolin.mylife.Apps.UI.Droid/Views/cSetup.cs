/*
 * Portrait activity that only inflates the setup layout for its view model; everything else comes
 * from cBaseActivity.
 */
using Android.App;
using Android.Content.PM;
using MvvmCross.Droid.Views;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "View for cSetupViewModel", Theme = "@style/AppTheme", Name = "valrolin.mylife.apps.ui.droid.views.cSetup", LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden)]
    class cSetup : cBaseActivity<Core.ViewModels.cSetupViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.setup);
        }
    }
}

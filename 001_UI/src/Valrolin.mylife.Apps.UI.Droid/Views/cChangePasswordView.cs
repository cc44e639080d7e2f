/*
 * Portrait-only activity bound to cChangePasswordViewModel that shows the change_password layout.
 * NoHistory drops it from the back stack once the user leaves, and SingleTop reuses an instance
 * already on top instead of starting another.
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
        Label = "View for cChangePasswordViewModel",
        Theme = "@style/AppTheme",
        NoHistory = true,
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cChangePasswordView")]
    public class cChangePasswordView : cBaseActivity<cChangePasswordViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.change_password);
        }
    }
}

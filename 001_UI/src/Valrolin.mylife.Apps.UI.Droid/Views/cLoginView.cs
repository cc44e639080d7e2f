/*
 * Portrait-only activity bound to cLoginViewModel that shows the login layout. NoHistory drops it
 * from the back stack once left, and SingleTop reuses an instance already on top.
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
        Label = "View for cLoginViewModel",
        Theme = "@style/AppTheme",
        NoHistory = true,
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cLoginView")]
    public class cLoginView : cBaseActivity<cLoginViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle poBundle)
        {
            base.OnCreate(poBundle);
            SetContentView(Resource.Layout.login);
        }
    }
}

/*
 * Portrait-only activity bound to cAGBAndTermsViewModel that shows the agb_and_terms layout.
 * NoHistory keeps it off the back stack once the user leaves it, and SingleTop reuses an instance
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
        Label = "View for cAGBAndTermsViewModel",
        Theme = "@style/AppTheme",
        NoHistory = true,
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cAGBAndTermsView")]
    public class cAGBAndTermsView : cBaseActivity<cAGBAndTermsViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.agb_and_terms);
        }
    }
}

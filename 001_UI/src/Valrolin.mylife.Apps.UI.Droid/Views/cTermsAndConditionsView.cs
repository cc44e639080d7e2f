/*
 * Portrait activity that inflates the terms and conditions layout for its view model. NoHistory
 * keeps it out of the back stack, so Back from the next screen does not return to it.
 */
using Android.App;
using Android.Content.PM;
using MvvmCross.Droid.Views;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, NoHistory = true, Label = "View for cTermsAndConditionsViewModel", Theme = "@style/AppTheme", Name = "valrolin.mylife.apps.ui.droid.views.cTermsAndConditionsView", LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden)]
    public class cTermsAndConditionsView : cBaseActivity<Core.ViewModels.cTermsAndConditionsViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.termsAndConditions);
        }
    }
}

/*
 * Portrait activity that shows the cloud account terms and privacy layout for its view model.
 * NoHistory keeps it out of the back stack once the user navigates away, so Back does not return
 * to it.
 */
using Android.App;
using Android.Content.PM;
using MvvmCross.Droid.Views;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "View for cCreateCloudAccountTermsAndPrivacyViewModel", Theme = "@style/AppTheme", Name = "valrolin.mylife.apps.ui.droid.views.cCreateCloudAccountTermsAndPrivacyView", LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden, NoHistory = true)]
    public class cCreateCloudAccountTermsAndPrivacyView : cBaseActivity<Core.ViewModels.cCreateCloudAccountTermsAndPrivacyViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.create_Cloud_Account_Terms_and_Privacy);
        }
    }
}

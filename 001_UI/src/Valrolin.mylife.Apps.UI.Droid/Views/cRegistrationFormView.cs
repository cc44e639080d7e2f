/*
 * Internal, portrait-only activity bound to cRegistrationFormViewModel that shows the
 * registration_form layout. NoHistory keeps it off the back stack after leaving, and SingleTop
 * reuses an instance already on top.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using ANN_Usability_Test.Droid;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTop,
        Label = "View for cRegistrationFormViewModel",
        Theme = "@style/AppTheme",
        NoHistory = true,
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cRegistrationFormView")]
    internal class cRegistrationFormView : cBaseActivity<cRegistrationFormViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);


            SetContentView(Resource.Layout.registration_form);
        }

    }
}

/*
 * Profiles activity that shows profile_view and can refuse back navigation, depending on the
 * parameter the view model was opened with.
 */
using Android.App;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Android.Content.PM;
using Android.Views;
using MvvmCross.Core.ViewModels;
using ANN_Usability_Test.Droid;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        Label = "View for cProfilesViewModel",
        Theme = "@style/AppTheme", 
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cProfilesView")]
    public class cProfilesView : cBaseSimpleActivity<cProfilesViewModel>
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.profile_view);
        }

        /// <summary>
        /// Called when [back pressed].
        /// </summary>
        public override void OnBackPressed()
        {
            // Back is ignored only when the parameter is a NavProfileParameter with
            // DoNotAllowBackNavigation set; a null parameter or one of another type falls through
            // to the default handling.
            var loParam = ViewModel.Parameter as cProfilesViewModel.NavProfileParameter;
            if (loParam != null && loParam.DoNotAllowBackNavigation)
            {
                return;
            }
            base.OnBackPressed();
        }
    }
}

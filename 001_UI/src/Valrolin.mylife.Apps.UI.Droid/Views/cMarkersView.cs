/*
 * Portrait, single-top activity for the markers view model that only inflates the markers layout
 * after base creation. cBaseActivity supplies fragment switching, binding to the bound service on
 * resume, unbinding on stop, and hiding the keyboard when the screen is touched.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait
        , Label = "View for " + nameof(cMarkersViewModel)
        , Theme = "@style/AppTheme"
        , LaunchMode = LaunchMode.SingleTop
        , WindowSoftInputMode = SoftInput.StateAlwaysHidden
        , Name = "valrolin.mylife.apps.ui.droid.views.cMarkersView"
    )]
    public class cMarkersView : cBaseActivity<cMarkersViewModel>
    {
        #region Abstract activity methods

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.markers);
        }
        #endregion
    }
}

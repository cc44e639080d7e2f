/*
 * Portrait activity that shows the GDPR display layout and hides its header frame when the view
 * model reports a launch at app start. NoHistory removes it from the back stack once the user
 * leaves.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Droid.Helper;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "View for cNewGdprViewModel", Theme = "@style/AppTheme", Name = "valrolin.mylife.apps.ui.droid.views.cNewGdprView", LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden, NoHistory = true)]
    public class cNewGdprView : cBaseActivity<cNewGdprViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.gdpr_display_2);
            SetupToolbar();
        }

        private void SetupToolbar()
        {
            var frame = FindViewById<LinearLayout>(Resource.Id.gdpr_headerframeBase);
            // Gone removes the header from the layout entirely rather than just hiding it.
            if (ViewModel.IsLaunchAtStart)
            {
                frame.Visibility = ViewStates.Gone;
            }
        }
    }
}

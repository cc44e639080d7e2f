/*
 * Portrait-only activity bound to cSettingsAvatarSelectionViewmodel that shows the
 * settings_avatar_selection layout. Unlike the login-type screens it has no NoHistory flag, so it
 * stays on the back stack; SingleTop reuses an instance on top.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Android.Content.PM;
using Android.Views;
using ANN_Usability_Test.Droid;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTop,
        Label = "View for cSettingsAvatarSelectionViewmodel",
        Theme = "@style/AppTheme",
        WindowSoftInputMode = SoftInput.StateAlwaysHidden,
        Name = "valrolin.mylife.apps.ui.droid.views.cSettingsAvatarSelection")]
    public class cSettingsAvatarSelection : cBaseActivity<cSettingsAvatarSelectionViewmodel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.settings_avatar_selection);
        }
    }
}

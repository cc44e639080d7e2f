/*
 * Splash screen activity that inflates the splash layout for its view model. It derives directly
 * from MvxActivity rather than cBaseActivity and uses a no-animation theme. NoHistory removes it
 * once the user moves on.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MvvmCross.Droid.Views;

namespace Valrolin.mylife.Apps.UI.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "cSplashView", NoHistory = true, Theme = "@style/NoAnimTheme", LaunchMode = Android.Content.PM.LaunchMode.SingleTop, WindowSoftInputMode = Android.Views.SoftInput.StateAlwaysHidden)]
    public class cSplashView : MvxActivity<Core.ViewModels.cSplashViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.splashView);
        }
    }
}

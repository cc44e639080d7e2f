using Android.App;
using Android.Content.PM;

using MvvmCross.Droid.Views;

namespace Valrolin.mylife.Apps.UI.Droid
{
    /// <summary>
    /// The activity Android starts the app at: runs the <see cref="Setup"/> and then the app start (cSplashViewModel).
    /// </summary>
    [Activity(MainLauncher = true, NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait, Label = "mylife", Theme = "@style/NoAnimTheme", Name = "valrolin.mylife.apps.ui.droid.SplashScreen")]
    public class SplashScreen : MvxSplashScreenActivity
    {
        public SplashScreen() : base(Resource.Layout.SplashScreen)
        {
        }
    }
}

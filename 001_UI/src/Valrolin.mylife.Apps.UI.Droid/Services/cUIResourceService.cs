/*
 * Android implementation of iUIResourceService. It lists the avatar assets as paths that
 * cImageFromFileSystem.GetImage accepts, and it opens the app's store page, falling back to the
 * browser. It also navigates to the splash, last-values or blocked screen, each time through
 * MvvmCross ShowViewModel with Presentation.SHOW_AS_ROOT_BUNDLE. How the back stack is treated is
 * left to the presenter that reads that bundle.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;

using MvvmCross.Core.ViewModels;

using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.Constants;
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Droid.Services
{
    /// <summary>
    /// The Android side of the app's resources and navigation: the avatar assets, the store page and the root views.
    /// </summary>
    public class cUIResourceService : MvxNavigatingObject, iUIResourceService
    {
        private const string AVATARS_FOLDER = "Avatars";

        public Task<List<string>> GetAvatarsFromAssets()
        {
            // The listing runs synchronously and is wrapped in a completed task. An asset named
            // x.png becomes "Assets/Avatars/x.png", and GetImage strips that "Assets/" prefix
            // again before opening the asset.
            return Task.FromResult(Application.Context.Assets.List(AVATARS_FOLDER).Select(ltName => "Assets/" + AVATARS_FOLDER + "/" + ltName).ToList());
        }

        public void ShutdownAllActivitysAndStartOnLandingPage()
        {
            ShowViewModel<cSplashViewModel>(presentationBundle: Presentation.SHOW_AS_ROOT_BUNDLE);
        }

        public void ClearBackStackAndNavigateToLastValues()
        {
            ShowViewModel<cLastValueViewModel>(presentationBundle: Presentation.SHOW_AS_ROOT_BUNDLE);
        }

        public void OpenAppInStore()
        {
            var appPackageName = Application.Context.PackageName;
            try
            {
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + appPackageName));
                // NewTask is needed because the activity is started from the application context,
                // not from an activity.
                intent.AddFlags(ActivityFlags.NewTask);
                Application.Context.StartActivity(intent);
            }
            catch (ActivityNotFoundException)
            {
                //  Open link in web browser
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=" + appPackageName));
                // This is reached when no installed app handles the market scheme. The web page is
                // then opened with the same package id and the same flag.
                intent.AddFlags(ActivityFlags.NewTask);
                Application.Context.StartActivity(intent);
            }
        }

        public void BlockApp()
        {
            ShowViewModel<cAppIsBlockedViewModel>(presentationBundle: Presentation.SHOW_AS_ROOT_BUNDLE);
        }
    }
}

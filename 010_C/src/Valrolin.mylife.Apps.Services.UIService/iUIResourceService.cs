using System.Collections.Generic;
using System.Threading.Tasks;

namespace Valrolin.mylife.Apps.Services.UIService
{
    /// <summary>
    /// Platform-facing UI operations reached through an interface. Only avatar loading can be
    /// awaited; the navigation, store and blocking calls return nothing the caller can wait on.
    /// </summary>
    public interface iUIResourceService
    {
        /// <summary>
        /// Gets the avatars from assets.
        /// </summary>
        /// <returns></returns>
        Task<List<string>> GetAvatarsFromAssets();

        /// <summary>
        /// Shutdowns all activitys and start on landing page.
        /// </summary>
        void ShutdownAllActivitysAndStartOnLandingPage();

        /// <summary>
        /// Clears the back stack and navigate to the last values.
        /// </summary>
        void ClearBackStackAndNavigateToLastValues();

        /// <summary>
        /// Opens the app in the store.
        /// </summary>
        void OpenAppInStore();

        /// <summary>
        /// Blocks the App.
        /// </summary>
        void BlockApp();
    }
}

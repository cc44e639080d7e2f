using System;

using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace Valrolin.mylife.Apps.UI.Droid.Helper
{
    public static class HelperFunctions
    {
        /// <summary>
        /// Runs the action on the UI thread of the activity on top.
        /// </summary>
        public static void RunOnUiThread(Action poAction)
        {
            Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity.RunOnUiThread(poAction);
        }
    }
}

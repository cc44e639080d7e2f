/*
 * Defines where navigation begins: when the framework calls Start, it shows the splash view model
 * and ignores the hint.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using MvvmCross.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Core
{
    public class AppStart
        : MvxNavigatingObject
        , IMvxAppStart
    {
        public void Start(object hint = null)
        {
            ShowViewModel<cSplashViewModel>();
        }
    }
}

/*
 * Sets up MvvmCross for Android. CreateApp supplies the Core App, and InitializePlatformServices
 * adds this assembly's platform services to the Mvx container after the base registrations.
 * Services registered with RegisterSingleton are created at once. The lazily registered ones are
 * constructed on their first Resolve, and their constructor dependencies are resolved from the
 * container at that point.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;

using Android.Content;

using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core;
using Valrolin.mylife.Apps.UI.Core.Managers;
using Valrolin.mylife.Apps.UI.Core.Platform;
using Valrolin.mylife.Apps.UI.Core.Services;
using Valrolin.mylife.Apps.UI.Droid.Platform;
using Valrolin.mylife.Apps.UI.Droid.Services;

namespace Valrolin.mylife.Apps.UI.Droid
{
    /// <summary>
    /// MvvmCross setup of the Android app: creates the <see cref="App"/> and registers the platform services of this
    /// assembly (App.Initialize registers only the Core's services).
    /// </summary>
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context poApplicationContext) : base(poApplicationContext)
        {
        }

        protected override MvxApplication CreateApp()
        {
            return new App();
        }

        protected override void InitializePlatformServices()
        {
            // The base call comes first, so MvvmCross's own platform services are registered
            // before these additions.
            base.InitializePlatformServices();

            Mvx.RegisterSingleton<iPathService>(new cPathService());
            Mvx.RegisterSingleton<iFileService>(new cFileService());
            Mvx.RegisterSingleton<iPCLFrameworkService>(new cPCLFrameworkService());
            Mvx.LazyConstructAndRegisterSingleton<iDeviceInformationService, cDroidDeviceInformationService>();
            Mvx.LazyConstructAndRegisterSingleton<iFormattingService, cDroidFormattingService>();
            // The list adapter and the selection listener cast the resolved iUIDialogService to
            // cDroidDialogService. That cast holds only because of this registration.
            Mvx.LazyConstructAndRegisterSingleton<iUIDialogService, cDroidDialogService>();
            Mvx.LazyConstructAndRegisterSingleton<iUIResourceService, cUIResourceService>();
            Mvx.LazyConstructAndRegisterSingleton<IResizeService, cResizeService>();
            Mvx.LazyConstructAndRegisterSingleton<iGarvodorImportService, cGarvodorImportService>();
            Mvx.RegisterSingleton<iSideMenu>(new SideMenuMock());
            Mvx.RegisterSingleton<iRateManager>(new RateManagerMock());
        }
    }
}

/*
 * Sets up the MvvmCross container and the app's start point. Creatable types whose names end in
 * "Service" are registered by convention as lazy singletons under the interfaces they implement.
 * Classes that miss that pattern are then registered by hand. The navigation start object is
 * registered last.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Services;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.Services;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.Services;
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Core
{
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            // Lazy registration builds each instance on its first resolve rather than here, so a
            // failing constructor surfaces at first use.
            CreatableTypes()
                .EndingWith("Service")
                .AsInterfaces()
                .RegisterAsLazySingleton();

            // the Core's classes of its service interfaces whose names don't end in "Service"
            Mvx.LazyConstructAndRegisterSingleton<iViewModelBaseService, cViewModelBase>();
            Mvx.LazyConstructAndRegisterSingleton<iTaskUtilService, cTaskUtil>();
            Mvx.LazyConstructAndRegisterSingleton<iTransactionService, cTransaction>();
            Mvx.LazyConstructAndRegisterSingleton<iDatabaseCreatorService, cDatabaseCreatorAsync>();
            Mvx.LazyConstructAndRegisterSingleton<iWebServiceHostAddressProvider, cWebServiceHostAddressProvider>();

            RegisterAppStart(new AppStart());
        }
    }
}

/*
 * Backs a view whose only action opens the app's store page through the injected resource service.
 * The command is built on first read and then reused, so every binding shares one instance.
 */
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService;
using MvvmCross.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cAppIsBlockedViewModel : cViewModelBase
    {
        private iUIResourceService moResourceService;
        private MvxCommand moGoToStoreCommand;

        public cAppIsBlockedViewModel(iUIResourceService poResourceService)
        {
            moResourceService = poResourceService;
        }

        public MvxCommand GoToStoreCommand => moGoToStoreCommand ?? (moGoToStoreCommand = new MvxCommand(GoToStore));

        private void GoToStore()
        {
            moResourceService.OpenAppInStore();
        }
    }
}

/*
 * Loads the about screen's data: the app version from the device information service, and the
 * distributor whose Country matches the country stored for the last selected app profile.
 * InitializeAsync must run and finish before AppVersion and Distributor hold values; until then
 * both are null. Manufacturer and the tutorial command are ready without initialization.
 */
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.UIService;
using static Valrolin.mylife.Apps.Resources.Constants.cSettingKeys;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cAboutViewModel : cViewModelBase
    {
        /// <summary>
        /// Created with the view model and never replaced, so Manufacturer always returns this same
        /// instance.
        /// </summary>
        private cManufacturer moManufacturer = new cManufacturer();
        private iUIOnlineAccountService moSyncService;
        private iUISettingsService moUISettingsService;
        private iDeviceInformationService moDeviceInfoService;
        private iUIPatientService moUIPatientService;

        private string mtAppVersion;
        private cDistributor moDistributor;

        public cAboutViewModel(iUIOnlineAccountService poSyncService, iUISettingsService poUISettingsService, iDeviceInformationService poDeviceInfoService,
            iUIPatientService UIPatientService)
        {
            moSyncService = poSyncService;
            moUISettingsService = poUISettingsService;
            moDeviceInfoService = poDeviceInfoService;
            moUIPatientService = UIPatientService;
        }

        public string AppVersion
        {
            get => mtAppVersion;
            set => SetProperty(ref mtAppVersion, value);
        }

        public cDistributor Distributor
        {
            get => moDistributor;
            set => SetProperty(ref moDistributor, value);
        }

        public cManufacturer Manufacturer => moManufacturer;

        public string BenannteStelle => "0123";

        /// <summary>
        /// The command is built on first access and cached in moGoToTutorialCommand, so every
        /// binding gets the same instance.
        /// </summary>
        public MvvmCross.Core.ViewModels.MvxCommand GoToTutorialCommand => moGoToTutorialCommand
            ?? (moGoToTutorialCommand =
                new MvvmCross.Core.ViewModels.MvxCommand(GoToTutorial));

        private MvvmCross.Core.ViewModels.MvxCommand moGoToTutorialCommand;

        void GoToTutorial()
        {
            ShowViewModel<cTutorialViewModel>();
        }

        public override async Task InitializeAsync()
        {
            // The base initialization runs first, before this screen's own data is loaded.
            await base.InitializeAsync();

            AppVersion = moDeviceInfoService.GetAppVersion();

            var ltAllDistributors = await moSyncService.GetDistributors();

            // The country saved for the last selected app profile decides which distributor is
            // shown.
            string ltCountry = await moUISettingsService.GetProfileSetting(cSettingKeys.ProfileSettings.String.CountryLocal, Settings.LastSelectedAppProfile, null);

            // This takes the first distributor whose Country equals the stored country, and leaves
            // Distributor null when none matches. If two distributors share that country, only the
            // one earlier in the list is shown.
            Distributor = ltAllDistributors.FirstOrDefault(x => x.Country == ltCountry);
        }
    }
}

/*
 * Decides which screen the app opens on at start-up, from stored profiles and global settings.
 * Init first waits for settings, then loads the profiles with their patients and the frequently
 * used settings, reads the tutorial flag, sets up a shared main view model when the platform code
 * is 3, and reads the blocked flag. It then picks one screen: the blocked screen, setup welcome,
 * the profile list, the tutorial, the new privacy terms screen or the last-value screen as root.
 * The terms check passes on stored flags first, and only then asks the online account service
 * using the profiles' mail addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Valrolin.mylife.Apps.Common.Entities;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.UI.Core.BindingContexts;
using Valrolin.mylife.Apps.UI.Core.Messages;
using Valrolin.mylife.Apps.UI.Core.Services;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    /// <summary>
    /// Defines the <see cref="cSplashViewModel" />.
    /// </summary>
    public class cSplashViewModel
        : cViewModelBase
    {
        /// <summary>
        /// The mUiSettingsService.
        /// </summary>
        private readonly iUISettingsService mUiSettingsService;

        /// <summary>
        /// The mUiAppProfileService.
        /// </summary>
        private readonly iUIAppProfileService mUiAppProfileService;

        /// <summary>
        /// The mAccountService.
        /// </summary>
        private readonly iUIOnlineAccountService mAccountService;

        /// <summary>
        /// The mUiPatientService.
        /// </summary>
        private readonly iUIPatientService mUiPatientService;

        /// <summary>
        /// The mViewModelLoader.
        /// </summary>
        private readonly IMvxViewModelLoader mViewModelLoader;

        /// <summary>
        /// The mDeviceInformationService.
        /// </summary>
        private readonly iDeviceInformationService mDeviceInformationService;

        /// <summary>
        /// Initializes a new instance of the <see cref="cSplashViewModel"/> class.
        /// </summary>
        /// <param name="pUISettingsService">The UI settings service.</param>
        /// <param name="pUIAppProfileService">The UI application profile service.</param>
        /// <param name="pUiPatientService">The UI patient service.</param>
        /// <param name="pAccountService">The account service.</param>
        /// <param name="pViewModelLoader">The view model loader.</param>
        /// <param name="pDeviceInformationService">The device information service.</param>
        public cSplashViewModel(iUISettingsService pUISettingsService,
                                iUIAppProfileService pUIAppProfileService,
                                iUIPatientService pUiPatientService,
                                iUIOnlineAccountService pAccountService,
                                IMvxViewModelLoader pViewModelLoader,
                                iDeviceInformationService pDeviceInformationService)
        {
            // The services come from the container and are kept for the life of the instance; only
            // Init and its helpers use them.
            this.mUiSettingsService = pUISettingsService;
            this.mUiAppProfileService = pUIAppProfileService;
            this.mViewModelLoader = pViewModelLoader;
            this.mDeviceInformationService = pDeviceInformationService;
            this.mAccountService = pAccountService;
            this.mUiPatientService = pUiPatientService;
        }

        /// <summary>
        /// Inits this instance.
        /// </summary>
        public async void Init()
        {
            // Settings must be ready before any of the reads below, or those reads could run
            // before settings have been loaded.
            await Mvx.Resolve<iViewModelBaseService>().WaitForSettingsAsync();
            var loProfiles = await mUiAppProfileService.GetAppProfilesAndPatients(true);
            var loSettings = await this.mUiSettingsService.GetFrequentlyUsedSettings();
            // A store with no profiles at all counts as a first launch, whatever the stored flags
            // say.
            var loIsFirstLaunch = loProfiles.Count == 0;
            // Despite its name, this is true only when neither a profile nor a patient was last
            // selected, so the user is sent to pick one.
            var loIsAnyProfileSelected = loSettings.LastSelectedAppProfile == Guid.Empty && loSettings.LastSelectedPatient == Guid.Empty;
            var lIsTutorialShown = await this.mUiSettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Bool.TutorialDisplayed, false);

            // This runs before the blocked check, so the shared main view model is registered even
            // when the app is blocked.
            await SetupMainViewModelOwnerHolderIfIos();
            var lIsAppBlocked = await this.mUiSettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Bool.AppIsBlocked, false);

            if (lIsAppBlocked)
            {
                // The early return skips the cInitFinishedMessage publish at the end, so listeners
                // get no message on this path.
                this.ShowViewModel<cAppIsBlockedViewModel>();
                return;
            }

            if (loIsFirstLaunch)
            {
                // The flag is written before the welcome screen is shown. On later launches it
                // makes IsConfirmedNewTermsAndPrivacy return true at once.
                await this.SetFirstLaunch();
                this.ShowViewModel<cSetupWelcomeViewModel>();
            }
            else if (loIsAnyProfileSelected)
            {
                this.ShowViewModel<cProfilesViewModel>(new cProfilesViewModel.NavProfileParameter(Guid.Empty, true, true));
            }
            else if (!lIsTutorialShown)
            {
                this.ShowViewModel<cTutorialViewModel>();
            }
            else
            {
                var isOk = await IsConfirmedNewTermsAndPrivacy(loProfiles);

                if (!isOk)
                {
                    // The anonymous object carries pIsFirstLaunch as a navigation parameter to the
                    // terms screen.
                    this.ShowViewModel<cNewGdprViewModel>(new { pIsFirstLaunch = true });
                }
                else
                {
                    // It opens as root, so the splash screen is not left behind it.
                    this.ShowViewModelAsRoot<cLastValueViewModel>();
                }
            }

            // This is reached on every path except the blocked one, and only after the navigation
            // request has been made.
            this.Messenger.Publish(new cInitFinishedMessage(this));
        }

        /// <summary>
        /// Setups the main view model owner holder if ios.
        /// </summary>
        /// <returns>Task.</returns>
        private async Task SetupMainViewModelOwnerHolderIfIos()
        {
            // Only a platform code of 3 takes this branch; on any other value nothing is set up or
            // registered.
            if (this.mDeviceInformationService.getAppPlattform() == 3)
            {
                // Create empty mainviewmodel for Binding context because the
                // binding context must only be initialized once.
                var loRequest = new MvxViewModelRequest(typeof(cMainViewModel), null, null, MvxRequestedBy.UserAction);
                // The loader builds the view model directly instead of navigating to it, so no
                // view is shown for it.
                var loViewModel = (cMainViewModel)this.mViewModelLoader.LoadViewModel(loRequest, null);
                await loViewModel.InitializeAsync();
                // Later resolves of iMainViewModelOwnerHolder get this one instance, which wraps
                // the view model initialized above.
                Mvx.RegisterSingleton<iMainViewModelOwnerHolder>(new cMainViewModelBindingContextOwner(loViewModel));
            }
        }

        /// <summary>
        /// Sets the first launch.
        /// </summary>
        /// <returns>Task.</returns>
        private async Task SetFirstLaunch()
        {
            await this.mUiSettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.FirstLaunch, true);
        }

        /// <summary>
        /// Determines whether [is confirmed new terms and privacy] [the specified po profiles].
        /// </summary>
        /// <param name="poProfiles">The po profiles.</param>
        /// <returns><c>true</c> if [is confirmed new terms and privacy] [the specified po profiles]; otherwise, <c>false</c>.</returns>
        private async Task<bool> IsConfirmedNewTermsAndPrivacy(List<cAppProfile> poProfiles)
        {
            // The checks run from cheapest to most costly: stored flags first, then the profile
            // mails, and the network only last.
            var lbFirstLaunch = await this.mUiSettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Bool.FirstLaunch, false);
            if (lbFirstLaunch)
            {
                return true;
            }

            var lbMigrationToGdpr = await this.mUiSettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Bool.PrivacyAccepted2018, false);
            if (lbMigrationToGdpr)
            {
                return true;
            }

            var lbAboutMyLifeConfirmed = await this.mUiSettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Bool.PrivacyAccepted2018, false);
            if (lbAboutMyLifeConfirmed)
            {
                return true;
            }

            // Each mail is looked up from the profile list through the patient service.
            var loMails = await this.GetProfileMailsAsync(mUiPatientService, poProfiles);
            // If even one profile has no mail, the terms cannot be checked online, so the user
            // must confirm them again.
            if (loMails.Any(loE => string.IsNullOrEmpty(loE)))
            {
                return false;
            }

            // An empty mail list also ends here with false. For example, with no network and two
            // valid mails, the method returns false and the terms screen opens.
            if (this.mDeviceInformationService.getDeviceNetworkState() != eNetworkState.None && loMails.Any())
            {
                var lbOnline = await this.mAccountService.HasAcceptedTerms2018(loMails.ToArray());

                if (lbOnline)
                {
                    // The positive online answer is stored, so the next launch returns at the
                    // stored-flag check without a network call.
                    await this.mUiSettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.PrivacyAccepted2018, true);

                    await this.mUiSettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.PrivacyAccepted2018, true);

                    return true;
                }
            }

            return false;
        }
    }
}

/*
 * Drives the screen for switching between app profiles. InitializeAsync calls CancelAndSuspend on
 * the online account service for the current patient, loads every app profile with its patient,
 * and marks the profile whose id matches Settings.LastSelectedAppProfile. Picking a different
 * profile and confirming it in a dialog does several things: it drops the previous profile's
 * transient password, stores the new profile and patient ids, switches the country selection, and
 * may allow pump connection again. It then leaves the screen. Both ways of leaving call
 * ResumeAllSyncs and publish a cSelectedProfileMessage carrying SelectedProfile. The navigation
 * parameter decides whether the screen closes or the back stack is cleared.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.UI.Core.Messages;
using Valrolin.mylife.Apps.UI.Core.Model;

#endregion

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cProfilesViewModel : cViewModelBase
    {
        #region Member

        private readonly IMvxMessenger messenger;

        private iUIResourceService moResourceService;

        private iUIAppProfileService moUIAppProfileService;
        private iUISettingsService moUISettingsService;

        private List<cProfile> moProfiles;
        private iUIDialogService moDialogService;
        private iUIPatientService moPatientService;
        private readonly iGarvodorImportService moGarvodorImportService;
        private readonly iGarvoDorConnectionStateService moGarvoDorConnectionStateService;
        private readonly iUIOnlineAccountService moUiOnlineAccountService;
        private readonly iUICountrySelectionService moCountrySelectionService;
        private Guid moProfileIdToBeSelected;

        private cProfile selectedProfile;

        private MvxCommand<cProfile> moItemSelectedCommand;
        private MvxCommand moToolbarCancelCommand;

        #endregion

        #region Constructor

        public cProfilesViewModel(IMvxMessenger poMessenger,
            iUIAppProfileService poUIAppProfileService,
            iUISettingsService poUISettingsService,
            iUIDialogService poDialogservice,
            iUIResourceService poResourceService,
            iUIPatientService poPatientService,
            iGarvodorImportService poGarvodorImportService,
            iGarvoDorConnectionStateService poGarvoDorConnectionStateService,
            iUIOnlineAccountService poUiOnlineService,
            iUICountrySelectionService poCountrySelectionService)
        {
            Title = Resources.AppLanguage.MylifeTranslation.UI_SwitchProfile;

            this.messenger = poMessenger;

            this.moUIAppProfileService = poUIAppProfileService;
            this.moUISettingsService = poUISettingsService;

            this.moDialogService = poDialogservice;
            this.moResourceService = poResourceService;

            this.moPatientService = poPatientService;

            this.moGarvodorImportService = poGarvodorImportService;
            this.moGarvoDorConnectionStateService = poGarvoDorConnectionStateService;
            this.moUiOnlineAccountService = poUiOnlineService;
            this.moCountrySelectionService = poCountrySelectionService;
        }

        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            // Paired with ResumeAllSyncs in the two publish helpers, which run when the screen is
            // left through a confirmed selection or through cancel.
            moUiOnlineAccountService.CancelAndSuspend(Settings.LastSelectedPatient);

            var loProfiles = new List<cProfile>();
            cProfile loLastSelectedProfile = null;

            foreach (var loAppProfile in await moUIAppProfileService.GetAppProfilesAndPatients())
            {
                var loProfile = new cProfile(loAppProfile, false);

                loProfiles.Add(loProfile);

                // Every profile with a matching id gets IsItemSelected, but only the last match
                // becomes SelectedProfile.
                if (loAppProfile.ProfileId == Settings.LastSelectedAppProfile)
                {
                    loLastSelectedProfile = loProfile;
                    loLastSelectedProfile.IsItemSelected = true;
                }
            }

            Profiles = loProfiles;
            // If no profile matches the stored id, an empty cProfile is used so SelectedProfile is
            // not null after initialization. Cancelling then publishes that empty profile.
            SelectedProfile = loLastSelectedProfile ?? new cProfile();
        }

        #endregion

        #region Properties

        public List<cProfile> Profiles
        {
            get
            {
                return moProfiles;
            }
            set
            {
                SetProperty(ref moProfiles, value);
            }
        }

        public cProfile SelectedProfile
        {
            get
            {
                return selectedProfile;
            }
            set
            {
                SetProperty(ref selectedProfile, value);
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// Created on first access and reused, wrapping OnItemSelected as an asynchronous command.
        /// </summary>
        public MvxCommand<cProfile> ItemSelectedCommand => moItemSelectedCommand ?? (moItemSelectedCommand =
                                                               AsyncMvxCommand<cProfile>(OnItemSelected));

        private async Task OnItemSelected(cProfile poProfile)
        {
            // The == comparison is reference equality unless cProfile defines its own operator.
            // Tapping the already selected profile, or declining the dialog, changes nothing.
            var loProfile = Profiles.Where(loItem => loItem == poProfile).FirstOrDefault();
            if (loProfile != null && !loProfile.IsItemSelected)
            {
                if (await moDialogService.SelectProfileAsync(new cSelectProfileModel(poProfile.ProfileName, poProfile.Id, poProfile.ImagePath)))
                {
                    // Runs while LastSelectedAppProfile still holds the old id, so the password
                    // removed belongs to the profile being left. Moving it below the settings
                    // update would clear the new profile's password instead.
                    moUISettingsService.RemoveTransientSetting(cSettingKeys.cAccountStoreSettings.String.PASSWORD.ToString(), Settings.LastSelectedAppProfile);

                    Profiles.Where(x => x.IsItemSelected).All(x => x.IsItemSelected = false);
                    loProfile.IsItemSelected = true;

                    SelectedProfile = loProfile;

                    // These settings must be updated before the patient lookups below, because
                    // they read Settings.LastSelectedPatient to find the new patient's device and
                    // therapy.
                    Settings.LastSelectedAppProfile = loProfile.Id;
                    Settings.LastSelectedPatient = loProfile.PatientId;
                    // Also persisted as a global setting, with the Guid stored in its string form.
                    await moUISettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.String.LastProfileId, loProfile.Id.ToString());

                    await moCountrySelectionService.SwitchProfile(loProfile.Id);

                    var loPatient = await moPatientService.GetActiveDevice(Settings.LastSelectedPatient);
                    // Without an active device, the pump connection flag is left as it was.
                    if (loPatient != null)
                    {
                        var loTherapySettings = await moPatientService.GetTherapySettings(Settings.LastSelectedPatient);
                        var loDiabetesTherapyType = loTherapySettings.DiabetesTherapyType;

                        // Only a GarvoDorV2 device combined with CSII therapy clears
                        // DoNotConnectPump. Every other combination leaves the flag unchanged.
                        if (loPatient.Version == eGarvoDorVersion.GarvoDorV2 && loDiabetesTherapyType == eDiabetesTherapyType.CSII)
                        {
                            this.moGarvoDorConnectionStateService.DoNotConnectPump = false;
                        }
                    }

                    // Parameter stays null when Init(NavProfileParameter) was never called, and
                    // the screen then simply closes.
                    if (Parameter != null && Parameter.DeleteBackStack)
                    {
                        PublishProfileSelectedAndAndClearBackStack();
                    }
                    else
                    {
                        PublishProfileSelectedAndClose();
                    }

                    // Started after the publish helper has already called ResumeAllSyncs, so the
                    // restricted sync for the new patient comes last.
                    moUiOnlineAccountService.StartRestrictedAutomaticSync(Settings.LastSelectedPatient);
                }
            }
        }

        #endregion

        #region ToolbarCancel Commands

        public MvxCommand ToolbarCancelCommand => moToolbarCancelCommand ?? (moToolbarCancelCommand = new MvxCommand(CancelClicked));

        #endregion

        #region Methods

        /// <summary>
        /// When the back stack is not being deleted, cancelling closes the screen. It still
        /// publishes the current, unchanged SelectedProfile, so listeners receive a message even
        /// when no switch happened.
        /// </summary>
        private void CancelClicked()
        {
            //Cancel on Back Navigation not possible. Wizard can not be closed without selecting a profile.
            if (Parameter != null && Parameter.DeleteBackStack)
            {
                return;
            }

            PublishProfileSelectedAndClose();
        }

        /// <summary>
        /// Shared by cancel and by a confirmed selection. It undoes the CancelAndSuspend from
        /// InitializeAsync and publishes the message before closing this view model.
        /// </summary>
        private void PublishProfileSelectedAndClose()
        {
            moUiOnlineAccountService.ResumeAllSyncs();

            var loMessage = new cSelectedProfileMessage(this, this.SelectedProfile);
            this.messenger.Publish(loMessage);
            Close(this);
        }

        /// <summary>
        /// Used instead of closing when DeleteBackStack is set. After publishing, the resource
        /// service clears the back stack and navigates to its last values, rather than returning to
        /// the previous screen.
        /// </summary>
        private void PublishProfileSelectedAndAndClearBackStack()
        {
            moUiOnlineAccountService.ResumeAllSyncs();

            var loMessage = new cSelectedProfileMessage(this, this.SelectedProfile);
            this.messenger.Publish(loMessage);

            moResourceService.ClearBackStackAndNavigateToLastValues();
        }

        #endregion

        #region Navigation Parameter

        /// <summary>
        /// Filled by Init(NavProfileParameter). CancelClicked and OnItemSelected read only its
        /// DeleteBackStack flag.
        /// </summary>
        public NavProfileParameter Parameter { get; set; }

        public void Init(NavProfileParameter poPara)
        {
            Parameter = poPara;
        }

        /// <summary>
        /// Its values are fixed at construction because the setters are private. The parameterless
        /// form gives an empty Guid with both flags false, which leads to ordinary close behaviour.
        /// </summary>
        public class NavProfileParameter
        {
            public NavProfileParameter()
            {
                Id = Guid.Empty;
                DeleteBackStack = false;
                DoNotAllowBackNavigation = false;
            }

            public NavProfileParameter(Guid poId, bool pbDeleteBackStack, bool pbDoNotAllowBackNavigation)
            {
                Id = poId;
                DeleteBackStack = pbDeleteBackStack;
                DoNotAllowBackNavigation = pbDoNotAllowBackNavigation;
            }

            public Guid Id { get; private set; }

            public bool DeleteBackStack { get; private set; }

            public bool DoNotAllowBackNavigation { get; private set; }
        }

        #endregion

        public void Init(Guid poId)
        {
            moProfileIdToBeSelected = poId;
        }
    }
}

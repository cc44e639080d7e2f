/*
 * Collects status values for a statistics screen and exposes them as bindable properties: whether
 * the last app profile has a stored account password, whether the last cloud sync succeeded, the
 * last GarvoDor import time, and the patient's GarvoDor version and connection state. The
 * constructor stores the services and resets the shared time frame. InitializeAsync then fills the
 * properties in a fixed order: password, restricted automatic sync, last event values, patient
 * type, and finally the connection state service for version 1.5. UpdatePumpConnectionState lets
 * callers push later state changes into the same property. Every setter raises a change
 * notification so bound views refresh.
 */
using System;



using System.Threading.Tasks;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Valrolin.mylife.Apps.Services.UIService;
using UIEventService = Valrolin.mylife.Apps.Services.UIService.UIEventService;
using Valrolin.mylife.Apps.Services.UIService.Entities.Patient;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.UI.Core.Services;
using Valrolin.mylife.Apps.Services.DeviceImport;


namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cStatisticsViewModel : cViewModelBase
    {
        public IMvxViewModelLoader moViewModelLoader;

        private iUIOnlineAccountService moUISyncService;
        private iUIDialogService moUIDialogService;
        private iUIEventService moUIEventService;
        private iUIPatientService moPatientService;
        private iUISettingsService moSettingsService;
        private iGarvoDorConnectionStateService moGarvoDorConnectionStateService;

        private cImportResult.eConnectionStatus mtCurrentGarvoDorState;
        /// <summary>
        /// Stays null on a fresh instance when no password is stored, because InitializeAsync only
        /// assigns it inside the password branch.
        /// </summary>
        private bool? mbCloudSyncSuccessful;
        private bool? mbIsCloudAccountOwner;
        /// <summary>
        /// Null when the patient is not a GarvoDor user, which makes both IsGarvoDor1_0 and
        /// IsGarvoDor1_5 false.
        /// </summary>
        private eGarvoDorVersion? meGarvoDorVersion;
        private bool mbGarvoDorIsConnected;
        private DateTime? mbGarvodorImportSuccessful;
        private bool mbIsGarvoDorUser;
        private bool? mbUnioImportSuccessful;

        public cStatisticsViewModel(iUIOnlineAccountService poUISyncService, iUIDialogService poUIDialogService, iUIEventService poUIEventService, iUIPatientService poPatientService, iUISettingsService poSettingsService, iSharedDataService poSharedData, iGarvoDorConnectionStateService poGarvoDorConnectionStateService, IMvxViewModelLoader poMvxViewLoader)
        {
            moUISyncService = poUISyncService;
            moUIDialogService = poUIDialogService;
            moUIEventService = poUIEventService;
            moPatientService = poPatientService;
            moSettingsService = poSettingsService;

            // Each new instance resets the shared selected time frame to the first statistic time
            // frame entry, so the list is expected to hold at least one item.
            poSharedData.SelectedTimeFrame = poSharedData.StatisticTimeFrameItems[0];

            moGarvoDorConnectionStateService = poGarvoDorConnectionStateService;

            moViewModelLoader = poMvxViewLoader;
        }

        public override async Task InitializeAsync()
        {
            // Base initialization is awaited before any service is queried.
            await base.InitializeAsync();

            // Any non-blank password stored for the last selected app profile counts as account
            // ownership. Null, empty or whitespace gives false.
            string lsPwd = await moSettingsService.GetAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String.PASSWORD, Settings.LastSelectedAppProfile);
            if (!String.IsNullOrWhiteSpace(lsPwd))
                IsCloudAccountOwner = true;
            else
                IsCloudAccountOwner = false;

            // The restricted automatic sync for the selected patient is awaited before the last
            // event values are read below.
            await moUISyncService.StartRestrictedAutomaticSync(Settings.LastSelectedPatient);


            // The returned values supply both the cloud sync result and the GarvoDor import time
            // used further down.
            UIEventService.cLastValues loLastValues = await moUIEventService.GetLastEventValues(Settings.LastSelectedPatient);
            // The password is read a second time. This result decides IsCloudAccountOwner again
            // and whether the cloud sync state is evaluated at all.
            string pwd = await moSettingsService.GetAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String.PASSWORD, Settings.LastSelectedAppProfile);
                if (!string.IsNullOrWhiteSpace(pwd))
                {
                    IsCloudAccountOwner = true;

                    // CloudSyncSuccessful is true only when the profile is connected to the cloud
                    // and the last sync flag is true. For example, connected with a null flag
                    // gives false, and not connected gives false whatever the flag holds.
                    if (await moSettingsService.IsConnectedToCloud(Settings.LastSelectedAppProfile))
                    {
                        if (loLastValues.IsLastCloudSyncSuccessful != null && loLastValues.IsLastCloudSyncSuccessful.Value == true)
                            CloudSyncSuccessful = true;
                        else
                            CloudSyncSuccessful = false;
                    }
                    else
                        CloudSyncSuccessful = false;
                }
                else //no cloud account
                    IsCloudAccountOwner = false;


            // Copied unchanged, including a null value.
            GarvodorImportSuccessful = loLastValues.GarvodorImportDateTime;

            cPatientType loPatient = await moPatientService.GetPatientType(Settings.LastSelectedPatient);

            // The patient type decides whether a version is kept. For non-GarvoDor users the
            // version is cleared.
            IsGarvoDorUser = loPatient.IsGarvodor;

            if (IsGarvoDorUser)
                GarvoDorVersion = loPatient.GarvodorVersion;
            else
                GarvoDorVersion = null;

            // Only version 1.5 queries the live connection state. Other versions leave
            // CurrentGarvoDorState at its default.
            if (GarvoDorVersion == eGarvoDorVersion.GarvoDor_15)
            {
                // The result pairs a state with a patient. A null result, or a state that belongs
                // to a patient other than the selected one, leaves both connection properties
                // untouched.
                var poResult = moGarvoDorConnectionStateService.GetConnectionState();
                if (poResult != null)
                {
                    if (poResult.Item2 == this.Settings.LastSelectedPatient)
                    {
                        // ConnectedLessThan5Min and Connecting map to the matching status and set
                        // GarvoDorIsConnected. NotConnected sets only the status and leaves the
                        // flag as it was. Any other value maps to NotConnected and clears the
                        // flag.
                        if (poResult.Item1 == eConnectionState.ConnectedLessThan5Min)
                        {
                            CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedLessThan5Min;
                            GarvoDorIsConnected = true;
                        }
                        else if (poResult.Item1 == eConnectionState.Connecting)
                        {
                            CurrentGarvoDorState = cImportResult.eConnectionStatus.Connecting;
                            GarvoDorIsConnected = true;
                        }
                        else if (poResult.Item1 == eConnectionState.NotConnected)
                        {
                            CurrentGarvoDorState = cImportResult.eConnectionStatus.NotConnected;
                        }
                        else if (poResult.Item1 == eConnectionState.Connecting)
                        {
                            CurrentGarvoDorState = cImportResult.eConnectionStatus.Connecting;
                            GarvoDorIsConnected = true;
                        }
                        else
                        {
                            CurrentGarvoDorState = cImportResult.eConnectionStatus.NotConnected;
                            GarvoDorIsConnected = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// shows the connection state of the GarvoDor
        /// </summary>
        public cImportResult.eConnectionStatus CurrentGarvoDorState
        {
            // Setters here and below raise a change notification on every assignment, even when
            // the value is the same.
            get { return this.mtCurrentGarvoDorState; }
            set
            {
                mtCurrentGarvoDorState = value;
                RaisePropertyChanged(() => CurrentGarvoDorState);
            }
        }

        /// <summary>
        /// shows if the last cloud import was successful
        /// </summary>
        public bool? CloudSyncSuccessful
        {
            get { return this.mbCloudSyncSuccessful; }
            set
            {
                mbCloudSyncSuccessful = value;
                RaisePropertyChanged(() => CloudSyncSuccessful);
            }
        }

        /// <summary>
        /// IsCloudAccountOwner is true when we have the account password
        /// </summary>
        public bool? IsCloudAccountOwner
        {
            get { return this.mbIsCloudAccountOwner; }
            set
            {
                mbIsCloudAccountOwner = value;
                RaisePropertyChanged(() => IsCloudAccountOwner);
            }
        }

        /// <summary>
        /// Maps a pushed state onto CurrentGarvoDorState, but only for version 1.5. Other versions
        /// are ignored. GarvoDorIsConnected is not touched. Because nothing is awaited, the method
        /// runs to completion synchronously.
        /// </summary>
        public async Task UpdatePumpConnectionState(eGarvoDorVersion poPumpVersion, eConnectionState poPumpState)
        {
            if (poPumpVersion == eGarvoDorVersion.GarvoDor_15)
            {
                if (poPumpState == eConnectionState.ConnectedLessThan5Min)
                    CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedLessThan5Min;
                else if (poPumpState == eConnectionState.Connecting)
                    CurrentGarvoDorState = cImportResult.eConnectionStatus.Connecting;
                else if (poPumpState == eConnectionState.NotConnected)
                    CurrentGarvoDorState = cImportResult.eConnectionStatus.NotConnected;
                else if (poPumpState == eConnectionState.Connecting)
                    CurrentGarvoDorState = cImportResult.eConnectionStatus.Connecting;
                else
                    CurrentGarvoDorState = cImportResult.eConnectionStatus.NotConnected;
            }
        }

        /// <summary>
        /// Derived from GarvoDorVersion and false when it is null. It has no setter of its own, so
        /// its notification comes from the GarvoDorVersion setter.
        /// </summary>
        public bool IsGarvoDor1_0
        {
            get
            {
                return GarvoDorVersion == eGarvoDorVersion.GarvoDor_10;
            }
        }
        public bool IsGarvoDor1_5
        {
            get
            {
                return GarvoDorVersion == eGarvoDorVersion.GarvoDor_15;
            }
        }

        /// <summary>
        /// shows the version of the GarvoDor
        /// </summary>
        public eGarvoDorVersion? GarvoDorVersion
        {
            get { return this.meGarvoDorVersion; }
            set
            {
                // Notifications for the two derived version flags follow the version's own
                // notification, so bindings to them refresh too.
                meGarvoDorVersion = value;
                RaisePropertyChanged(() => GarvoDorVersion);
                RaisePropertyChanged(() => IsGarvoDor1_0);
                RaisePropertyChanged(() => IsGarvoDor1_5);
            }
        }

        /// <summary>
        /// shows if the GarvoDor is connected
        /// </summary>
        public bool GarvoDorIsConnected
        {
            get { return this.mbGarvoDorIsConnected; }
            set
            {
                // Only InitializeAsync assigns this flag, and only for version 1.5 with a matching
                // patient.
                mbGarvoDorIsConnected = value;
                RaisePropertyChanged(() => GarvoDorIsConnected);
            }
        }
        /// <summary>
        /// date of the last GarvoDor import
        /// </summary>
        public DateTime? GarvodorImportSuccessful
        {
            get { return this.mbGarvodorImportSuccessful; }
            set
            {
                mbGarvodorImportSuccessful = value;
                RaisePropertyChanged(() => GarvodorImportSuccessful);
            }
        }
        /// <summary>
        /// IsGarvoDorUser is true when the patient uses a GarvoDor
        /// </summary>
        public bool IsGarvoDorUser
        {
            get { return this.mbIsGarvoDorUser; }
            set
            {
                mbIsGarvoDorUser = value;
                RaisePropertyChanged(() => IsGarvoDorUser);
            }
        }
        /// <summary>
        /// Nullable flag with change notification. It remains null until something assigns it.
        /// </summary>
        public bool? UnioImportSuccessful
        {
            get { return this.mbUnioImportSuccessful; }
            set
            {
                mbUnioImportSuccessful = value;
                RaisePropertyChanged(() => UnioImportSuccessful);
            }
        }
    }
}

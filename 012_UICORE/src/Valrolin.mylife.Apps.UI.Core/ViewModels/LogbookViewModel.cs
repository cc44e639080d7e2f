/*
 * Backs a logbook screen for the last selected patient. InitializeAsync works out the
 * cloud-account, cloud-sync and pump-import flags, reads the pump type and, for version 1.5, its
 * current connection state, then loads the events of the most recent 21 days. LoadNextEvents pages
 * further back in 21-day windows: it moves the shared lower bound mdtFrom down and sets
 * mbAllDataLoaded once no older event exists. UpdatePumpConnectionState applies later pump state
 * changes, and DeleteEvent asks for confirmation in a dialog before removing an event from both
 * the list and the event service. Each property setter raises a change notification so bound views
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.UIService.Entities.Patient;
using Valrolin.mylife.Apps.UI.Core.Factories;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{
    public class cLogbookViewModel : cViewModelBase
    {
        private readonly iUIDialogService moUIDialogService;
        private readonly iUIEventService moUIEventService;
        private readonly iUIPatientService moUIPatientService;
        private readonly iUIOnlineAccountService moUISyncService;
        private readonly iLoggingService moLoggingService;
        private readonly iUISettingsService moUISettingService;
        private readonly iGarvoDorConnectionStateService moGarvoDorConnectionStateService;

        /// <summary>
        /// Lower bound of the loaded time range. Each call to LoadNextEvents moves it further into
        /// the past, and the next window always ends at its current value.
        /// </summary>
        private DateTime mdtFrom;
        /// <summary>
        /// Width of each paging window: 21 days.
        /// </summary>
        private static readonly TimeSpan moOneWeek = TimeSpan.FromDays(21);
        /// <summary>
        /// Set once the service reports no older event, or when a window would fall below
        /// DateTime.MinValue; after that LoadNextEvents returns an empty list without querying.
        /// </summary>
        private bool mbAllDataLoaded;
        /// <summary>
        /// Assigned only in InitializeAsync, so DeleteEvent and LoadNextEvents need InitializeAsync
        /// to have run first. A List does not raise collection changes itself, so a change
        /// notification for Events is raised after each in-place change.
        /// </summary>
        public List<aEventViewModel> Events { get; set; }

        private eGarvoDorVersion? meGarvoDorVersion;
        private bool mbGarvoDorIsConnected;
        private cImportResult.eConnectionStatus mtCurrentGarvoDorState;
        private bool? mbCloudSyncSuccessful;
        /// <summary>
        /// Holds the date of the last pump import taken from GetLastEventValues, or null.
        /// </summary>
        private DateTime? mbGarvodorImportSuccessful;
        private bool mbIsGarvoDorUser;
        private bool? mbIsCloudAccountOwner;
        private bool? mbUnioImportSuccessful;

        /// <summary>
        /// Only stores the services; no data is loaded until InitializeAsync runs.
        /// </summary>
        public cLogbookViewModel(iUIDialogService pUIDialogSevice, iUIEventService poUIEventService,
            iUIPatientService poUIPatientService, iLoggingService poLoggingService, iUIOnlineAccountService poUISyncService, iUISettingsService poUISettingsService, iGarvoDorConnectionStateService poGarvoDorConnectionStateService)
        {
            this.moUIDialogService = pUIDialogSevice;
            this.moUIEventService = poUIEventService;
            this.moUIPatientService = poUIPatientService;
            this.moLoggingService = poLoggingService;
            this.moUISyncService = poUISyncService;
            this.moUISettingService = poUISettingsService;
            this.moGarvoDorConnectionStateService = poGarvoDorConnectionStateService;

            this.mdtFrom = DateTime.MinValue;
            this.mbAllDataLoaded = false;
        }

        public bool IsGarvoDor1_0 => this.GarvoDorVersion == eGarvoDorVersion.GarvoDor_10;
        public bool IsGarvoDor1_5 => this.GarvoDorVersion == eGarvoDorVersion.GarvoDor_15;

        /// <summary>
        /// Setting the version also notifies IsGarvoDor1_0 and IsGarvoDor1_5, because both are
        /// computed from it and have no setters of their own.
        /// </summary>
        public eGarvoDorVersion? GarvoDorVersion
        {
            get { return this.meGarvoDorVersion; }
            set
            {
                this.meGarvoDorVersion = value;
                this.RaisePropertyChanged(nameof(this.GarvoDorVersion));
                this.RaisePropertyChanged(nameof(this.IsGarvoDor1_0));
                this.RaisePropertyChanged(nameof(this.IsGarvoDor1_5));
            }
        }

        public bool GarvoDorIsConnected
        {
            get { return this.mbGarvoDorIsConnected; }
            set
            {
                this.mbGarvoDorIsConnected = value;
                this.RaisePropertyChanged(nameof(this.GarvoDorIsConnected));
            }
        }

        public cImportResult.eConnectionStatus CurrentGarvoDorState
        {
            get { return this.mtCurrentGarvoDorState; }
            set 
            {
                this.mtCurrentGarvoDorState = value;
                this.RaisePropertyChanged(nameof(this.CurrentGarvoDorState));
            }
        }

        public bool? CloudSyncSuccessful
        {
            get { return this.mbCloudSyncSuccessful; }
            set 
            {
                this.mbCloudSyncSuccessful = value;
                this.RaisePropertyChanged(nameof(this.CloudSyncSuccessful));
            }
        }

        public DateTime? GarvodorImportSuccessful
        {
            get { return this.mbGarvodorImportSuccessful; }
            set
            {
                this.mbGarvodorImportSuccessful = value;
                this.RaisePropertyChanged(nameof(this.GarvodorImportSuccessful));
            }
        }

        public bool IsGarvoDorUser
        {
            get { return this.mbIsGarvoDorUser; }
            set
            {
                this.mbIsGarvoDorUser = value;
                this.RaisePropertyChanged(nameof(this.IsGarvoDorUser));
            }
        }

        public bool? IsCloudAccountOwner
        {
            get { return this.mbIsCloudAccountOwner; }
            set
            {
                this.mbIsCloudAccountOwner = value;
                this.RaisePropertyChanged(nameof(this.IsCloudAccountOwner));
            }
        }

        public bool? UnioImportSuccessful
        {
            get { return this.mbUnioImportSuccessful; }
            set
            {
                this.mbUnioImportSuccessful = value;
                this.RaisePropertyChanged(nameof(this.UnioImportSuccessful));
            }
        }

        public bool AllDataLoaded => this.mbAllDataLoaded;

        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            // A non-blank stored login for the selected profile marks the user as cloud account
            // owner; a null, empty or whitespace login clears the flag.
            if (!string.IsNullOrWhiteSpace(await this.moUISettingService.
                GetAccountStoreSettingForProfile(cSettingKeys.cAccountStoreSettings.String.LOGIN,
                             this.Settings.LastSelectedAppProfile)))
                this.IsCloudAccountOwner = true;
            else this.IsCloudAccountOwner = false;

            await this.moUISyncService.StartRestrictedAutomaticSync(this.Settings.LastSelectedPatient);
            var loLastEvents = await this.moUIEventService.GetLastEventValues(this.Settings.LastSelectedPatient);
            if (!string.IsNullOrWhiteSpace(await this.moUISettingService.GetAccountStoreSettingForProfile(
                cSettingKeys.cAccountStoreSettings.String.LOGIN, this.Settings.LastSelectedAppProfile)))
            {
                // CloudSyncSuccessful is true only when the profile is connected to the cloud and
                // the last sync result is known and true; a null result counts as a failure.
                if (await this.moUISettingService.IsConnectedToCloud(this.Settings.LastSelectedAppProfile) &&
                    loLastEvents.IsLastCloudSyncSuccessful.HasValue && loLastEvents.IsLastCloudSyncSuccessful.Value)
                    this.CloudSyncSuccessful = true;
                else
                    this.CloudSyncSuccessful = false;
            }
            else this.IsCloudAccountOwner = false;

            this.GarvodorImportSuccessful = loLastEvents.GarvodorImportDateTime;

            // A patient without the pump gets a null version, which makes both IsGarvoDor1_0 and
            // IsGarvoDor1_5 false.
            var loCurrentPatient = await this.moUIPatientService.GetPatientType(this.Settings.LastSelectedPatient);
            this.IsGarvoDorUser = loCurrentPatient.IsGarvodor;

            if (loCurrentPatient.IsGarvodor)
            {
                this.GarvoDorVersion = loCurrentPatient.GarvodorVersion;

                if (this.GarvoDorVersion == eGarvoDorVersion.GarvoDor_15)
                {
                    // The service returns a pair of connection state and patient. The pair is
                    // applied only when it is not null and belongs to the selected patient, so
                    // another patient's pump state is ignored. If that check fails,
                    // GarvoDorIsConnected and CurrentGarvoDorState keep their previous values.
                    var lCurrentConnectionState = this.moGarvoDorConnectionStateService.GetConnectionState();

                    if (lCurrentConnectionState != null && lCurrentConnectionState.Item2 == this.Settings.LastSelectedPatient)
                    {
                        // Here GarvoDorIsConnected is only ever set to true, never back to false.
                        if (lCurrentConnectionState.Item1 == eConnectionState.ConnectedLessThan5Min)
                            this.GarvoDorIsConnected = true;

                        // Maps the service's connection state onto the import result's status; any
                        // state not matched becomes NotConnected.
                        if (lCurrentConnectionState.Item1 == eConnectionState.Connecting)
                            this.CurrentGarvoDorState = cImportResult.eConnectionStatus.Connecting;
                        else if (lCurrentConnectionState.Item1 == eConnectionState.ConnectedLessThan5Min)
                            this.CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedLessThan5Min;
                        else if (lCurrentConnectionState.Item1 == eConnectionState.ConnectedBetween5MinAnd24h)
                            this.CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedBetween5MinAnd24h;
                        else if (lCurrentConnectionState.Item1 == eConnectionState.ConnectedLessThan5Min)
                            this.CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedLessThan5Min;
                        else this.CurrentGarvoDorState = cImportResult.eConnectionStatus.NotConnected;
                    }
                }
            }
            else
                this.GarvoDorVersion = null;

            // The first window runs from 21 days before now up to DateTime.MaxValue, so events
            // with later timestamps are included too. Example: at noon on day D the window starts
            // at noon on day D-21. Running InitializeAsync again resets paging.
            this.mdtFrom = DateTime.Now - moOneWeek;
            this.mbAllDataLoaded = false;

            var lLogbookDtos = await this.moUIEventService.GetEventsForLogbook(
            this.mdtFrom, DateTime.MaxValue, this.Settings.LastSelectedPatient,
            cEventFactory.ToViewModel);

            // When the recent window is empty, one older chunk is loaded right away so the screen
            // can still show the latest events that exist.
            if (lLogbookDtos.Any())
            {
                this.Events = lLogbookDtos.ToList();
                this.RaisePropertyChanged(nameof(this.Events));
            }
            else
            {
                this.Events = new List<aEventViewModel>();

                await this.LoadNextEvents();
            }
        }

        /// <summary>
        /// Only version 1.5 pumps are handled; calls for any other version change nothing. The
        /// patient is not checked here. GarvoDorIsConnected becomes true for ConnectedLessThan5Min
        /// and false for NotConnected; any other state leaves it unchanged.
        /// </summary>
        public async Task UpdatePumpConnectionState(eGarvoDorVersion poPumpVersion, eConnectionState poPumpState)
        {
            if (poPumpVersion == eGarvoDorVersion.GarvoDor_15)
            {
                if (poPumpState == eConnectionState.ConnectedLessThan5Min)
                    this.GarvoDorIsConnected = true;
                else if (poPumpState == eConnectionState.NotConnected)
                    this.GarvoDorIsConnected = false;

                if (poPumpState == eConnectionState.Connecting)
                    this.CurrentGarvoDorState = cImportResult.eConnectionStatus.Connecting;
                else if (poPumpState == eConnectionState.ConnectedLessThan5Min)
                    this.CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedLessThan5Min;
                else if (poPumpState == eConnectionState.ConnectedBetween5MinAnd24h)
                    this.CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedBetween5MinAnd24h;
                else if (poPumpState == eConnectionState.ConnectedLessThan5Min)
                    this.CurrentGarvoDorState = cImportResult.eConnectionStatus.ConnectedLessThan5Min;
                else this.CurrentGarvoDorState = cImportResult.eConnectionStatus.NotConnected;
            }
        }

        /// <summary>
        /// Forwards to the Guid overload and returns its task as a plain Task, so a caller of this
        /// overload does not see the bool result.
        /// </summary>
        public Task DeleteEvent(aEventViewModel poEvent)
        {
            return this.DeleteEvent(poEvent.EventId);
        }

        public async Task<bool> DeleteEvent(Guid poEventId)
        {
            // Looks the event up in the loaded list so the confirmation text can show its date,
            // time, value and unit.
            var loEvent = this.Events.Where(loItem => loItem.EventId == poEventId).FirstOrDefault();

            bool lbDeleteEvent = await this.moUIDialogService.MessageDialogAsync(
                new cMessageDialogModel(
                string.Format(MylifeTranslation.Msg_DoYouWantToDeleteEvent, loEvent.GetFormattedDate() + " " + loEvent.GetFormattedTime(), loEvent.Value, loEvent.Unit),
                MessageDialogIcon.QuestionMark,
                MylifeTranslation.UI_Delete, MessageButtonColor.Red,
                MylifeTranslation.UI_Cancel));

            // On confirmation the event is removed from the local list before the service delete
            // is awaited, and then the view is notified. On cancel nothing changes and false is
            // returned.
            if (lbDeleteEvent)
            {
                this.Events.RemoveAll(loItem => loItem.EventId == poEventId);
                await this.moUIEventService.DeleteEvent(poEventId);
                this.RaisePropertyChanged(nameof(this.Events));
            }

            return lbDeleteEvent;
        }

        /// <summary>
        /// Pages one window backwards, appends the new items to Events and also returns just those
        /// new items.
        /// </summary>
        public async Task<IEnumerable<aEventViewModel>> LoadNextEvents()
        {
            if (this.mbAllDataLoaded)
                return new List<aEventViewModel>();

            // Queries the 21 days just below the current lower bound, then moves mdtFrom down by
            // the same amount. Example: after InitializeAsync on day D, the first call reads D-42
            // to D-21 and leaves mdtFrom at D-42.
            var lLogbookDtos = await this.moUIEventService.GetEventsForLogbook(
            this.mdtFrom - moOneWeek, this.mdtFrom, this.Settings.LastSelectedPatient,
            cEventFactory.ToViewModel);

            this.mdtFrom -= moOneWeek;

            // An empty window does not mean the end. A gap longer than 21 days is skipped by
            // asking for the newest event older than mdtFrom and jumping straight to it; a null
            // answer means no older data remains.
            if (!lLogbookDtos.Any())
            {
                var loEventAfterRange = await this.moUIEventService.
                    GetDateOfNewestLogbookEventOlderThan(this.Settings.LastSelectedPatient, this.mdtFrom);


                if (loEventAfterRange == null)
                {
                    this.mbAllDataLoaded = true;
                }
                else
                {
                    // The new upper bound is placed one tick after that event so the window ends
                    // past its timestamp. Example: an event at time E gives a window from E plus
                    // one tick minus 21 days up to E plus one tick.
                    this.mdtFrom = loEventAfterRange.Value + TimeSpan.FromTicks(1);
                    DateTime ldtFrom;

                    // Subtracting 21 days below DateTime.MinValue throws
                    // ArgumentOutOfRangeException. In that case the window is clamped to start at
                    // MinValue and paging stops after this load.
                    try
                    {
                        ldtFrom = this.mdtFrom - moOneWeek;
                    }
                    catch
                    {
                        ldtFrom = DateTime.MinValue;
                        this.mbAllDataLoaded = true;
                    }

                    lLogbookDtos = await this.moUIEventService.GetEventsForLogbook(
                    ldtFrom, this.mdtFrom, this.Settings.LastSelectedPatient,
                    cEventFactory.ToViewModel);

                    this.mdtFrom = ldtFrom;
                }
            }

            // An empty result is appended as well, so the notification is raised on every call
            // that gets this far.
            this.Events.AddRange(lLogbookDtos);
            this.RaisePropertyChanged(nameof(this.Events));

            return lLogbookDtos;
        }
    }
}

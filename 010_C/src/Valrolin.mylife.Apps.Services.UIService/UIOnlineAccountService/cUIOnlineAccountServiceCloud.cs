/*
 * Synchronises a patient with the SOAP cloud. StartSyncInternal loads the local patient, resolves
 * the online id, applies the account settings, opens a server session and works out the changed
 * months. It stores these in instance fields that AutomaticPatientSync works from. The helpers
 * copy pump settings, events, event types and the profile between the local repositories and cloud
 * DTOs. The update and version checks log cloud and technical exceptions and report false, and the
 * remaining methods pass straight through to the cloud service or the distributor repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.Storage.Services;
using Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    /// <summary>
    /// The part of the online account service the left-out REST part (UIService/UIService/UIOnlineAccountService) held:
    /// constructor, fields and the sync over the SOAP cloud (iCloudService), following that part's logic.
    /// </summary>
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        /// <summary>
        /// Get an event handler that propergates the result of a automatic synchronization attempt
        /// </summary>
        public event EventHandler<eAutomaticSyncResult> OnAutomaticSync;

        private iStorageService moStorageService;
        private iDeviceInformationService moDeviceInformationService;
        private iUISettingsService moUISettingsService;
        private iCloudService moCloudService;
        private iUIDialogService moDialogService;
        private iLoggingService moLoggingService;
        private iUIPatientService moUIPatientService;
        private iTransactionService moTransactionService;
        private iGarvodorImportService moGarvodorImportService;
        private iGarvoDorConnectionStateService moGarvoDorConnectionStateService;
        private readonly iUICountrySelectionService moCountrySelectionService;
        private iUIBolusCalcService moUIBolusCalcService;

        /// <summary>
        /// is accessibility suspended
        /// </summary>
        private bool mbSuspended;

        /// <summary>
        /// the cancellation token source
        /// </summary>
        private CancellationTokenSource moTokenSource;

        // the patient of the running sync, as StartSyncInternal hands it on to AutomaticPatientSync
        private cPatientRepository loRep;
        /// <summary>
        /// These fields are overwritten by every StartSyncInternal call and stay set until the next
        /// one.
        /// </summary>
        private cEventRepository loEventRep;
        private Guid loPatientId;
        private Guid loOnlinePatientId;
        private cPatient loPatientLocal;
        private DateTime? loLastClientSyncTimeStamp;
        private cSyncSessionDTO loStartSync;
        private List<string> loServerMonths;

        public cUIOnlineAccountService(iStorageService poStorageService, iDeviceInformationService poDeviceInformationService, iCloudService poCloudService, iUISettingsService poUISettingsService, iUIDialogService poUIDialogService, iLoggingService poLoggingService, iUIPatientService poUIPatientService, iTransactionService poTransactionService, iGarvodorImportService poGarvoDorImportService, iGarvoDorConnectionStateService poGarvoDorConnectionStateService, iUICountrySelectionService poCountrySelectionService, iUIBolusCalcService poUIBolusCalcService)
        {
            moStorageService = poStorageService;
            moDeviceInformationService = poDeviceInformationService;
            moUISettingsService = poUISettingsService;
            moCloudService = poCloudService;
            moDialogService = poUIDialogService;
            moLoggingService = poLoggingService;
            moUIPatientService = poUIPatientService;
            moTransactionService = poTransactionService;
            moGarvodorImportService = poGarvoDorImportService;
            moGarvoDorConnectionStateService = poGarvoDorConnectionStateService;
            moCountrySelectionService = poCountrySelectionService;
            moUIBolusCalcService = poUIBolusCalcService;
        }

        /// <summary>
        /// Starting the synchronization process with the valrolin cloud: online id, sync session and the months the server changed,
        /// then the patient sync itself
        /// </summary>
        private async Task<eAutomaticSyncResult> StartSyncInternal(Guid poPatientId, string ptAuthToken, CancellationToken poToken, bool pbGetOnly = false)
        {
            // Cancellation is checked once here, before any storage or cloud call.
            poToken.ThrowIfCancellationRequested();

            loRep = new cPatientRepository(moStorageService);
            loEventRep = new cEventRepository(moStorageService);
            loPatientId = poPatientId;
            // Single throws unless the repository yields exactly one patient for the id.
            loPatientLocal = (await loRep.TryGetByID(poPatientId)).Single();
            // The client timestamp is captured first so a complete sync can clear it below, which
            // makes every local event count as unsent.
            loLastClientSyncTimeStamp = loPatientLocal.LastClientSyncTimeStampUTC;

            // The online id is asked from the cloud only when none is stored locally; a null
            // answer becomes Guid.Empty and ends the sync with NoOnlineId.
            if (loPatientLocal.OnlineId == Guid.Empty)
            {
                loPatientLocal.OnlineId = await moCloudService.GetOnlinePatientId(ptAuthToken) ?? Guid.Empty;
            }

            if (loPatientLocal.OnlineId == Guid.Empty)
                return eAutomaticSyncResult.NoOnlineId;

            loOnlinePatientId = loPatientLocal.OnlineId;

            // a complete sync sends all the local events again
            if (await SetOnlineAccountSettings(loPatientLocal, ptAuthToken))
                loLastClientSyncTimeStamp = null;

            // A get-only sync clears the pending-upload flag on the in-memory patient.
            if (pbGetOnly)
            {
                loPatientLocal.IsSyncRequired = false;
            }

            // The session covers the span from the last server sync timestamp to the current UTC
            // time.
            loStartSync = await moCloudService.StartSynchronizationAsync(loOnlinePatientId, loPatientLocal.LastServerSyncTimeStampUTC, DateTime.UtcNow, ptAuthToken);
            // An access level of NONE ends the sync before any patient data is exchanged.
            if ((eUserAccess)loStartSync.Access == eUserAccess.NONE)
                return eAutomaticSyncResult.CommonSyncError;

            loServerMonths = cSyncCloudDataTransporter.ExtractChangedMonths(loOnlinePatientId, loStartSync);

            // The patient sync reads the fields set above, so they must all be assigned before
            // this call.
            return await AutomaticPatientSync(poToken, ptAuthToken, poPatientId, pbGetOnly);
        }

        /// <summary>
        /// Synchronization check if last sync was less than 5 minutes in the past.
        /// </summary>
        private bool SyncAlreadyDone(DateTime? pdtLastSyncTimeStamp)
        {
            // A null timestamp never counts as done. With a last sync at 10:00:00 UTC, 10:04:59
            // gives true and 10:05:00 gives false, since the comparison is strict.
            return pdtLastSyncTimeStamp != null && pdtLastSyncTimeStamp + TimeSpan.FromSeconds(300) > DateTime.UtcNow;
        }

        /// <summary>
        /// Upload and download of the pump settings and their basal programs
        /// </summary>
        private async Task<bool> SyncPumpSettings(Guid poOnlinePatientId, Guid poPatientId, string ptAuthToken, bool pbSendOnly)
        {
            var loDeviceUploadRepo = new cDeviceUploadRepository(moStorageService);
            var loBasalRepo = new cBasalProgramRepository(moStorageService);
            var loDeviceUploadDtos = new List<cDeviceUploadDTO>();
            // Every local upload of the patient is sent together with its basal programs.
            foreach (var loDeviceUploadORM in await loDeviceUploadRepo.GetAllByPatientId(poPatientId))
            {
                var loBasalPrograms = (await loBasalRepo.GetByUploadId(loDeviceUploadORM.Id)).ToEntity();
                loDeviceUploadDtos.Add(await cSyncCloudDataTransporter.ToDeviceUploadDto(loDeviceUploadORM, loBasalPrograms, moStorageService));
            }

            var loServerDeviceUploadDtos = await moCloudService.SyncPumpSettings(poPatientId, poOnlinePatientId, loDeviceUploadDtos, ptAuthToken, pbSendOnly);
            // A null server answer is treated as an empty list. Uploads whose Id already exists
            // locally are skipped, so only server-only uploads are inserted.
            foreach (var loDeviceUploadDto in loServerDeviceUploadDtos ?? new List<cDeviceUploadDTO>())
            {
                if (loDeviceUploadDtos.Any(loRow => loRow.Id == loDeviceUploadDto.Id))
                    continue;

                var loDeviceUploadORM = cSyncCloudDataTransporter.FromDeviceUploadDto(loDeviceUploadDto);
                loDeviceUploadORM.PatientId = poPatientId;
                await loDeviceUploadRepo.Insert(loDeviceUploadORM);
                foreach (var loBasalProgramDto in loDeviceUploadDto.BasalPrograms)
                {
                    // Server basal programs are stored under the server upload's Id, which is also
                    // the Id of the inserted upload row.
                    await loBasalRepo.AddBasalProgram(cSyncCloudDataTransporter.FromBasalProgramDto(loBasalProgramDto).ToORM(loDeviceUploadDto.Id));
                }
            }

            // The result is true whenever no call above throws.
            return true;
        }

        /// <summary>
        /// The server's events replace the local ones of each month they are in
        /// </summary>
        private async Task<bool> OverrideLocalEvents(Guid poPatientId, List<cEvent> poEvents)
        {
            var lshMonths = new HashSet<string>();
            foreach (var loEvent in poEvents)
            {
                // Each month of the server events is cleared once, because HashSet.Add is true
                // only for the first event of a month. Two events in one month and one in the next
                // give two deletes. The month key comes from the UTC timestamp.
                if (lshMonths.Add(loEvent.EventDateTimeUTC.ToString("yyyyMM")))
                    await loEventRep.DeleteEventsForMonth(poPatientId, loEvent.EventDateTimeUTC);
            }

            // Deleted server events still clear their month but are not inserted, so they remove
            // the local copies.
            foreach (var loEvent in poEvents.Where(loEvent => !loEvent.Deleted))
            {
                loEvent.PatientId = poPatientId;
                await loEventRep.Insert(loEvent, false, false);
            }

            // True when the server sent any event at all, even if every one was deleted.
            return poEvents.Any();
        }

        /// <summary>
        /// Overrides the local profile with the server's
        /// </summary>
        private async Task<bool> OverrideLocalProfile(cPatientDTO poLocalPatientDto, string ptAuthToken)
        {
            // The server patient is fetched by the local DTO's online id and handed to the two-DTO
            // overload together with the local DTO.
            return await OverrideLocalProfile(await moCloudService.GetPatient(poLocalPatientDto.OnlineId, ptAuthToken), poLocalPatientDto);
        }

        /// <summary>
        /// Overrides a local patient that has no profile yet with the server's
        /// </summary>
        private Task<bool> OverrideLocalProfile(cPatientDTO poOnlinePatient, Guid poPatientIdLocal)
        {
            // The empty DTO carries only the local Id and empty arrays, so the overload sees no
            // local event types or devices.
            var loEmptyPatientDto = new cPatientDTO
            {
                Id = poPatientIdLocal,
                EventTypes = new cEventTypeDTO[0],
                Devices = new cDeviceDTO[0]
            };

            return OverrideLocalProfile(poOnlinePatient, loEmptyPatientDto);
        }

        /// <summary>
        /// Takes the server's event types and removes the local ones the server no longer has
        /// </summary>
        private async Task SyncLocalEventTypes(Guid poPatientId, List<cEventTypeDTO> poServerEventTypeDtos, List<cEventTypeDTO> poLocalEventTypeDtos)
        {
            var loEventTypeRepo = new cEventTypeRepository(moStorageService);
            // Every server event type is inserted or updated under the local patient id before the
            // removal step compares the local and server lists.
            foreach (var loServerEventTypeDto in poServerEventTypeDtos)
            {
                var loEventType = cSyncCloudDataTransporter.FromEventTypeDto(loServerEventTypeDto);
                loEventType.PatientId = poPatientId;
                await loEventTypeRepo.InsertOrUpdate(loEventType);
            }

            await DeleteMenstrationEventType(poLocalEventTypeDtos, poServerEventTypeDtos, poPatientId);
        }

        /// <summary>
        /// Names the local app profile after its patient
        /// </summary>
        private async Task UpdateAppProfileName(Guid poPatientId)
        {
            cPatient loPatient = await new cPatientRepository(moStorageService).GetByID(poPatientId);
            Guid? loProfileId = await new cPatientProfileMappingRepository(moStorageService).GetProfileId(poPatientId);
            // Without a profile mapping the name is left unchanged.
            if (loProfileId != null)
            {
                // Null or empty name parts are dropped before joining with single spaces, so parts
                // A, null, C give "A C".
                string ltName = string.Join(" ", new[] { loPatient.FirstName, loPatient.MiddleName, loPatient.LastName }.Where(ltPart => !string.IsNullOrEmpty(ltPart)));
                await new cAppProfileRepository(moStorageService).UpdateName(loProfileId.Value, ltName);
            }
        }

        public async Task<bool> CheckAndUpdateOnlineModelAsync()
        {
            try
            {
                // Any update DTO from the cloud counts as an available update. Only the two caught
                // exception types become false, and any other exception reaches the caller.
                cApplicationUpdateDTO loApplicationUpdateDTO = await moCloudService.CheckForUpdate(cCommon.DEFAULT_LOCALE);
                return loApplicationUpdateDTO != null;
            }
            catch (cCloudServiceExecutionException ex)
            {
                await moLoggingService.LogException(this, ex);
                return false;
            }
            catch (cTechnicalException ex)
            {
                await moLoggingService.LogException(this, ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the cloud's answer whether this app version is blocked
        /// </summary>
        public async Task<bool> IsVersionBlockedInCloud()
        {
            try
            {
                // Cloud and technical exceptions are logged and reported as not blocked.
                return await moCloudService.IsVersionBlocked(cCommon.DEFAULT_LOCALE);
            }
            catch (cCloudServiceExecutionException ex)
            {
                await moLoggingService.LogException(this, ex);
                return false;
            }
            catch (cTechnicalException ex)
            {
                await moLoggingService.LogException(this, ex);
                return false;
            }
        }

        /// <summary>
        /// Countries and distributors come from the local distributor repository, not from the
        /// cloud.
        /// </summary>
        public Task<List<string>> GetCountries()
        {
            return new cDistributorRepository(moStorageService).GetCountries();
        }

        public Task<List<cDistributor>> GetDistributors()
        {
            return new cDistributorRepository(moStorageService).GetAll();
        }

        /// <summary>
        /// The login array is forwarded to the cloud service unchanged, for both the check and the
        /// acceptance.
        /// </summary>
        public Task<bool> HasAcceptedTerms2018(string[] ptLogin)
        {
            return moCloudService.HasAcceptedTerms2018(ptLogin);
        }

        public Task<bool> SetUsersAcceptedTerms2018(string[] ptLogin)
        {
            return moCloudService.SetUsersAcceptedTerms2018(ptLogin);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.DTO._1_0;
using Valrolin.mylife.Apps.Services.Cloud.Request;
using Valrolin.mylife.Apps.Services.Cloud.Response;
using Valrolin.mylife.Apps.Services.Cloud.Response._2;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.Storage.Services;
using System.Linq;
using System.Threading;
using Valrolin.mylife.Apps.Services.DeviceImport;
using System.Linq.Expressions;
using Valrolin.mylife.Apps.Services.DeviceImport.Requests;
using Valrolin.mylife.Apps.Services.Cloud.Request._3;
using Valrolin.mylife.Apps.Services.Common.Utils;
using Valrolin.mylife.Apps.Services.Storage.Repository.UnitOfWork;
using Valrolin.mylife.Apps.Services.Storage.Repository.Specification;
using Valrolin.mylife.Apps.Services.Cloud.Request._4;
using Valrolin.mylife.Apps.Services.Cloud.Shared;
using Valrolin.mylife.Apps.Services.Cloud.Response._4;
using Valrolin.mylife.Apps.Services.Cloud.Request._2_9;
using cPatientDTO = Valrolin.mylife.Apps.Services.Cloud.DTO.cPatientDTO;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    /// <summary>
    /// App-Specific ui onlnieservice implementation
    /// </summary>
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        /// <summary>
        /// Get an event handler that propergates the result of a automatic synchronization attempt
        /// </summary>
        public event EventHandler<eAutomaticSyncResult> OnAutomaticSync;

        /// <summary>
        /// The Storage service
        /// </summary>
        private iStorageService moStorageService;

        /// <summary>
        /// The device informaition service
        /// </summary>
        private iDeviceInformationService moDeviceInformationService;

        /// <summary>
        /// The ui settings service
        /// </summary>
        private iUISettingsService moUISettingsService;

        /// <summary>
        /// The cloud service which handles client server ccommunication
        /// </summary>
        private iCloudService moCloudService;

        /// <summary>
        /// The UI dialog service
        /// </summary>
        private iUIDialogService moDialogService;

        /// <summary>
        /// the logging service
        /// </summary>
        private iLoggingService moLoggingService;

        /// <summary>
        /// the ui patient service
        /// </summary>
        private iUIPatientService moUIPatientService;

        /// <summary>
        /// The transaction service
        /// </summary>
        private iTransactionService moTransactionService;

        /// <summary>
        /// the garvodor import service
        /// </summary>
        private iGarvodorImportService moGarvodorImportService;

        /// <summary>
        /// the garvodor connection-state service
        /// </summary>
        private iGarvoDorConnectionStateService moGarvoDorConnectionStateService;

        /// <summary>
        /// the country selection service
        /// </summary>
		private readonly iUICountrySelectionService moCountrySelectionService;

        /// <summary>
        /// is accessibility suspended
        /// </summary>
        private bool mbSuspended;

        /// <summary>
        /// the ui bolus calc service
        /// </summary>
        private iUIBolusCalcService moUIBolusCalcService;

        /// <summary>
        /// the cancellation token source
        /// </summary>
        private CancellationTokenSource moTokenSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="cUIOnlineAccountService"/> class.
        /// </summary>
        /// <param name="poStorageService">The storage service.</param>
        /// <param name="poDeviceInformationService">The device information service.</param>
        /// <param name="poCloudService">The cloud service.</param>
        /// <param name="poUISettingsService">The ui settings service.</param>
        /// <param name="poUIDialogService">The UI dialog service.</param>
        /// <param name="poLoggingService">The logging service.</param>
        /// <param name="poUIPatientService">The UI patient service.</param>
        /// <param name="poTransactionService">The transaction service.</param>
        /// <param name="poGarvoDorImportService">the garvodor import service.</param>
        /// <param name="poGarvoDorConnectionStateService">The Garvodor connection-state service.</param>
        /// <param name="poCountrySelectionService">The country selection service.</param>
        /// <param name="poUIBolusCalcService">The ui bolus calc service</param>
        public cUIOnlineAccountService(iStorageService poStorageService, iDeviceInformationService poDeviceInformationService, iCloudService poCloudService, iUISettingsService poUISettingsService, iUIDialogService poUIDialogService, iLoggingService poLoggingService, iUIPatientService poUIPatientService, iTransactionService poTransactionService, iGarvodorImportService poGarvoDorImportService, iGarvoDorConnectionStateService poGarvoDorConnectionStateService, iUICountrySelectionService poCountrySelectionService, iUIBolusCalcService poUIBolusCalcService)
        {
            // No argument is checked for null. A missing service shows up at its first use.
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

        #region Private

        /// <summary>
        /// Determines whether [is automatic synchronize active].
        /// </summary>
        /// <param name="poPatientId">The patient identifier.</param>
        private async Task<bool> IsAutoSyncActive(Guid poPatientId)
        {
            // Suspension wins over the user setting. Starting a manual sync clears mbSuspended.
            return !mbSuspended && moUISettingsService.GetUserSettingBoolValue(poPatientId, eUserSettings.PARAM_SYNC_SENT_EVENTS);
        }

        /// <summary>
        /// Synchronization check if last sync was less than 5 minutes in the past.
        /// </summary>
        /// <param name="pdtLastSyncTimeStamp"></param>
        /// <returns></returns>
        private bool SyncAlreadyDone(DateTime? pdtLastSyncTimeStamp)
        {
            // True when the last sync lies less than 300 seconds back. Example: last sync 10:00:00
            // UTC, now 10:04:59 gives true, and 10:05:00 gives false because the comparison is
            // strict. A patient never synced gives false, so it syncs. DateTime comparison ignores
            // Kind, so the stored timestamp has to be UTC to match UtcNow.
            if (pdtLastSyncTimeStamp != null)
            {
                DateTime? ldtLastSyncPlus5Min;
                DateTime ldtUtcNow;

                ldtLastSyncPlus5Min = pdtLastSyncTimeStamp + TimeSpan.FromSeconds(300);
                ldtUtcNow = DateTime.UtcNow;

                if (ldtLastSyncPlus5Min == null)
                {
                    // happens only if pdtLastSyncTimeStamp, is null, which is never the case
                    return false;
                }
                else
                {
                    return ((DateTime)ldtLastSyncPlus5Min) > ldtUtcNow;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks the synchronization was not executed for the last 5 minutes.
        /// </summary>
        private async Task<bool> SyncAlreadyDone(Guid poPatientId)
        {
            var lbIsSyncAlreadyDone = true;
            var loPatient = await moUIPatientService.GetPatient(poPatientId);
            // The initial true is always replaced by the timestamp check.
            lbIsSyncAlreadyDone = SyncAlreadyDone(loPatient.LastSyncTimestamp);
            return lbIsSyncAlreadyDone;
        }

        /// <summary>
        /// Starts the automatic synchronize.
        /// </summary>
        /// <param name="poPatientId">The patient identifier.</param>
        public async Task StartRestrictedAutomaticSync(Guid poPatientId, bool pbCheckTimeSpan = true)
        {
            // pbCheckTimeSpan false skips the five-minute window. Because of short-circuiting, the
            // patient is not loaded when auto sync is inactive.
            if (await IsAutoSyncActive(poPatientId) && (pbCheckTimeSpan == false || await SyncAlreadyDone(poPatientId) == false))
            {
                await StartAutomaticSync(poPatientId);
            }
        }

        /// <summary>
        /// Starts a synchronization automatically
        /// </summary>
        /// <param name="poPatientId">The id of the respective account</param>
        public async Task StartAutomaticSync(Guid poPatientId, bool pbDisplayErrorMessage = true)
        {
            // The whole background run is limited to 60 seconds. Exceptions become result codes,
            // and the display handler and OnAutomaticSync are always called in finally, also after
            // a cancel.
            var loResult = eAutomaticSyncResult.SUCCESS;

            try
            {
                // introduce global timeout guard for the background-sync
                using (var loTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(60)))
                {
                    var loCancellationToken = loTokenSource.Token;

                    // The credential readers load cAppSettings rows lazily. A missing row gives
                    // null. task.Result does not block because the antecedent has already
                    // completed; a faulted lookup rethrows as AggregateException.
                    Func<Task<string>> loGetUsername = () => moStorageService.GetObjectByID<cAppSettings>(App.Constants.cPersistenceConstants.LOGIN_ID_KEY).ContinueWith((task) =>
                    {
                        string ltLogin = null;
                        var loLoginID = task.Result;
                        if (loLoginID != null)
                        {
                            ltLogin = loLoginID.Value;
                        }
                        return ltLogin;

                    }, TaskScheduler.Default);

                    Func<Task<string>> loGetPassword = () => moStorageService.GetObjectByID<cAppSettings>(App.Constants.cPersistenceConstants.PASSWORD_KEY).ContinueWith((task) =>
                    {
                        string ltPassword = null;
                        var loPassword = task.Result;
                        if (loPassword != null)
                        {
                            ltPassword = loPassword.Value;
                        }
                        return ltPassword;

                    }, TaskScheduler.Default);

                    // ensure we don't run into threading-issues
                    var loStartResult = await Task.Factory.StartNew(
                        () => StartSync(poPatientId, loCancellationToken, loGetUsername, loGetPassword),
                        loCancellationToken,
                        TaskCreationOptions.None,
                        TaskScheduler.Default).Unwrap();

                    // Only the outdated licence terms result is passed on. Every other StartSync
                    // result, including its error codes, is reported as SUCCESS.
                    if (loStartResult == eAutomaticSyncResult.OUTDATED_LICENSE_TERMS_VERION)
                    {
                        loResult = eAutomaticSyncResult.OUTDATED_LICENSE_TERMS_VERION;
                    }
                }
            }
            catch (OperationCanceledException loEx)
            {
                // Covers the 60 second timeout as well as a token that was already cancelled when
                // the task was scheduled.
                moLoggingService.Warning($"{loEx.Message}: background sync request canceled");
                loResult = eAutomaticSyncResult.CANCELLED;
            }
            catch (cEntryNotFoundStorageException loEx)
            {
                moLoggingService.Error(loEx, "Given patient does not exist on local device. Sync canceled");
                loResult = eAutomaticSyncResult.ENTRY_NOT_FOUND;
            }
            catch (cStorageException loEx)
            {
                moLoggingService.Error(loEx);
                loResult = eAutomaticSyncResult.INTERNAL_APPLICATION_ERROR;

            }
            catch (cCloudException loEx)
            {
                moLoggingService.Error(loEx);
                loResult = eAutomaticSyncResult.CLOUD_ERROR;
            }
            catch (Exception loEx)
            {
                moLoggingService.Error(loEx);
                loResult = eAutomaticSyncResult.UNKNOWN_ERROR;
            }
            finally
            {
                // Handlers of OnAutomaticSync run on whatever thread this await resumes on.
                await DisplayeAutomationErrorHandling(loResult, moDialogService, pbDisplayErrorMessage);
                OnAutomaticSync?.Invoke(this, loResult);
            }
        }

        #region * Sync

        /// <summary>
        /// Starts the synchronization either for a authenticated user, or clears profiles.
        /// </summary>
        /// <param name="poPatientId">The patient to synchronize</param>
        /// <param name="poCancellationToken">Cancellation token</param>
        /// <param name="poGetUsername">Get username as a function</param>
        /// <param name="poGetPassword">Get password as a function</param>
        /// <param name="pbGetOnly">Do not overwrite the local values with the server values</param>
        /// <returns>Returns a status if the syncronization was successful or not. Some exceptions will be handled here.</returns>
        private async Task<eAutomaticSyncResult> StartSync(Guid poPatientId, CancellationToken poCancellationToken, Func<Task<string>> poGetUsername, Func<Task<string>> poGetPassword, bool pbGetOnly = false)
        {
            // Three outcomes. Not logged in but credentials stored leads to a manual sign-in sync.
            // Logged in and linked leads to the two-pass sync. Otherwise any open cloud session is
            // closed.
            moLoggingService.Debug("Sync started");

            var loPatient = await moUIPatientService.GetPatient(poPatientId);

            string ltLogin;
            string ltPassword;
            using (var Timeout = new CancellationTokenSource(TimeSpan.FromMilliseconds(10000)))
            using (var linkedcts = CancellationTokenSource.CreateLinkedTokenSource(poCancellationToken, Timeout.Token))
            {
                // The credentials are read here, and again by StartManualSync through the same
                // delegates.
                ltLogin = await poGetUsername();
                poCancellationToken.ThrowIfCancellationRequested();
                ltPassword = await poGetPassword();
                poCancellationToken.ThrowIfCancellationRequested();
                moLoggingService.Debug("Sync get login credentials");
            }

            // For each login, registered in the settings table, which could be outdated, the user of the respective app profile is logged out
            // example: a user logs in on two different devices. The cloud-login would then contain two outdated logins on the settings table.
            await CleanupLogin(loPatient.LoginId);

            // The cloud is asked only when the stored login matches the local patient's login.
            var lbLoggedIn = !string.IsNullOrEmpty(loPatient.LoginId) && ltLogin == loPatient.LoginId && await moCloudService.IsCloudUserAuthenticated(loPatient.LoginId);
            // Cancellation is only logged here and the branches below still run. Only the sign-in
            // branch throws on it later.
            if (poCancellationToken.IsCancellationRequested)
            {
                moLoggingService.Warning("Sync cancelled");
            }

            if (!lbLoggedIn && (ltLogin != null && ltPassword != null))
            {
                moLoggingService.Debug("Sync Login");
                var loSigninResult = await StartManualSync(poPatientId, poGetUsername, poGetPassword, false);

                // SUCCESS and outdated licence terms continue. Any other sign-in result ends the
                // run with that result.
                if (loSigninResult != eAutomaticSyncResult.SUCCESS && loSigninResult != eAutomaticSyncResult.OUTDATED_LICENSE_TERMS_VERION)
                {
                    return loSigninResult;
                }

                poCancellationToken.ThrowIfCancellationRequested();
            }
            else if (loPatient.DataStorageAccepted && loPatient.LoginId != null && lbLoggedIn)
            {
                moLoggingService.Debug("Sync already logged in");
                var ltAuthToken = await moCloudService.GetAuthToken(ltLogin, ltPassword);
                await StartSyncInternalTwice(poPatientId, ltAuthToken, poCancellationToken, pbGetOnly);
            }
            else if (await moCloudService.IsAuthenticated())
            {
                moLoggingService.Debug("Sync already linked with online profile");
                await moCloudService.SignOut();
            }

            moLoggingService.Debug("Sync finished");
            return eAutomaticSyncResult.SUCCESS;
        }

        /// <summary>
        /// DEPRECATED - Presents the error messages to the user
        /// </summary>
        /// <param name="poSyncResult">The result of the sync run</param>
        /// <param name="poDialogService">The dialogservice to use to display the message</param>
        private static async Task DisplayeAutomationErrorHandling(eAutomaticSyncResult poSyncResult, iUIDialogService poDialogService, bool pbDisplayErrorMessages = true)
        {
            // Shows nothing for any result. The parameters are not read.
            await Task.Run(() => { });
        }

        /// <summary>
        /// Starts the synchronization
        /// </summary>
        /// <param name="poPatientId">The patient identifier.</param>
        public async Task<eAutomaticSyncResult> StartManualSync(Guid poPatientId)
        {
            // request login credentials
            Func<Task<string>> loGetUsernameFunc = () => moStorageService.GetObjectByID<cAppSettings>(App.Constants.cPersistenceConstants.LOGIN_ID_KEY).ContinueWith((task) =>
            {
                string ltLogin = null;
                var loLoginID = task.Result;
                if (loLoginID != null)
                {
                    ltLogin = loLoginID.Value;
                }
                return ltLogin;

            }, TaskScheduler.Default);

            Func<Task<string>> loGetPasswordFunc = () => moStorageService.GetObjectByID<cAppSettings>(App.Constants.cPersistenceConstants.PASSWORD_KEY).ContinueWith((task) =>
            {
                string ltPassword = null;
                var loPassword = task.Result;
                if (loPassword != null)
                {
                    ltPassword = loPassword.Value;
                }
                return ltPassword;

            }, TaskScheduler.Default);

            // Credentials come from the app settings store, not the patient settings, and
            // pbGetOnly is always false here.
            return await StartManualSync(poPatientId, loGetUsernameFunc, loGetPasswordFunc, false);
        }

        /// <summary>
        /// Starts the synchronization
        /// </summary>
        /// <param name="poPatientId">The patient identifier.</param>
        /// <param name="poGetUsername">get username as function</param>
        /// <param name="poGetPassword">get password as function</param>
        /// <param name="pbGetOnly">true: do not overwrite the local values with the server values</param>
        private async Task<eAutomaticSyncResult> StartManualSync(Guid poPatientId, Func<Task<string>> poGetUsername, Func<Task<string>> poGetPassword, bool pbGetOnly = false)
        {
            // Credentials are read before the try, so a failing read propagates without reaching
            // the sign-out in finally.
            var loPatient = await moUIPatientService.GetPatient(poPatientId);

            var ltLogin = await poGetUsername();
            var ltPassword = await poGetPassword();
            // Set to false when the profile was just taken from the cloud, so finally does not
            // upload it back.
            var lbUpdateCloud = true;
            var loUploadResult = eAutomaticSyncResult.SUCCESS;

            try
            {
                // For each login, registered in the settings table, which could be outdated, the user of the respective app profile is logged out
                // example: a user logs in on two different devices. The cloud-login would then contain two outdated logins on the settings table.
                await CleanupLogin(loPatient.LoginId);

                // check if we are already logged into the cloud
                var lbLoggedIn = loPatient.DataStorageAccepted && !string.IsNullOrEmpty(loPatient.LoginId) && ltLogin == loPatient.LoginId && await moCloudService.IsCloudUserAuthenticated(loPatient.LoginId);

                // Signs in when not yet logged in and both credentials exist. Empty strings pass
                // this check.
                if (!lbLoggedIn && ltLogin != null && ltPassword != null)
                {
                    // login with given login and password
                    var loSigninResult = await moCloudService.Signin(new cSigninRequestDTO(ltLogin, ltPassword));

                    // sign-in successful
                    switch (loSigninResult.Result)
                    {
                        // Unknown credentials end the run here. The finally block still signs out.
                        case eCloudResult.VALIDATION_FAILED:
                            return eAutomaticSyncResult.CLOUD_CREDENTIALS_UNKNOWN;
                        // Outdated terms do not stop the flow. Every other result also goes on to
                        // the token request.
                        case eCloudResult.OUTDATED_LICENSE_TERMS_VERSION:
                            // seems that we have access to the online account (still need to check linkage)
                            break;
                    }

                    var ltLocalAuthToken = await moCloudService.GetAuthToken(ltLogin, ltPassword);
                    // Linked means the entered login equals the stored LoginId and storage was
                    // accepted. Unlike lbLoggedIn, the cloud is not asked.
                    var lbLinkedWithOnlineProfile = !string.IsNullOrEmpty(loPatient.LoginId) && ltLogin == loPatient.LoginId && loPatient.DataStorageAccepted;

                    if (!lbLinkedWithOnlineProfile)
                    {
                        // local app profile was never linked to an online profile
                        var loResult = await moCloudService.RegisterCustomerToApp(ltLocalAuthToken);

                        // user not registered for this customer (in the client)                        
                        // we don't have a onlineprofile, but the server is unable to link both, because
                        // no caretakersetting is registered for this user (aka no 'ProfileOwner').
                        // Two options here:
                        // 1. Move local profile into online profile: therefore create new empty profile and copy local data
                        if (loResult.Result == eCloudResult.OK)
                        {
                            // create a new patient for the local user on the server
                            lbUpdateCloud = false;
                            // First throws when the server lists no patient. The general catch
                            // turns that into CLOUD_ERROR.
                            loResult = await moCloudService.GetModifieddeviceDTO(loPatient.ProfileId);

                            // this is the profile id on the server of the current logged in user.
                            var loCloudPatient = loResult.PatientDTOs.First();

                            // The backup runs before the override because the override erases
                            // deleted events and local transactions.
                            await BackUp(poPatientId, ltLocalAuthToken);

                            await OverrideLocalProfile(loCloudPatient, poPatientId);

                            // update the synchronization setting
                            await moUISettingsService.SetUserSettingBoolValue(eUserSettings.PARAM_SYNC_SENT_EVENTS, poPatientId, true);
                        }
                        else
                        {
                            return eAutomaticSyncResult.USER_OR_PROFILE_NOT_KNOWN;
                        }
                    }
                    else
                    {
                        // already linked: start sync
                        await StartSyncInternal(poPatientId, ltLocalAuthToken, CancellationToken.None, pbGetOnly);
                    }
                }
                else if (loPatient.DataStorageAccepted && loPatient.LoginId != null && lbLoggedIn)
                {
                    var ltAuthToken = await moCloudService.GetAuthToken(ltLogin, ltPassword);
                    // This path runs with no cancellation token.
                    await StartSyncInternalTwice(poPatientId, ltAuthToken, CancellationToken.None, pbGetOnly);
                }
                else if (await moCloudService.IsAuthenticated())
                {
                    await moCloudService.SignOut();
                }
                else
                {
                    // Reached when there is no open session and a credential is missing.
                    moLoggingService.Error("Trying to sync with empty password or login");
                    return eAutomaticSyncResult.CLOUD_CREDENTIALS_EMPTY;
                }
            }
            catch (cCloudException loEx)
            {
                moLoggingService.Error(loEx);
                // The cloud error result decides between outdated terms and a general cloud error.
                var loErrorDTO = loEx.ErrorResult;

                if (loErrorDTO.Result == eCloudResult.OUTDATED_LICENSE_TERMS_VERSION)
                {
                    return eAutomaticSyncResult.OUTDATED_LICENSE_TERMS_VERION;
                }

                return eAutomaticSyncResult.CLOUD_ERROR;
            }
            catch (Exception loEx)
            {
                moLoggingService.Error(loEx);
                // Every non-cloud failure is reported as CLOUD_ERROR.
                return eAutomaticSyncResult.CLOUD_ERROR;
            }
            finally
            {
                try
                {
                    // The upload is skipped when the session is gone or the profile came from the
                    // cloud in this run.
                    if (moCloudService.IsAuthenticated().Result && lbUpdateCloud)
                    {
                        await UploadUpdatedProfile(poPatientId);
                    }

                    // log out
                    await moCloudService.SignOut();
                }
                catch (Exception loEx)
                {
                    // Errors here are caught so they cannot replace a result. A return in try or
                    // catch has already fixed the value, so this result only shows when execution
                    // reaches the final return.
                    moLoggingService.Error(loEx, "Upload failed");
                    loUploadResult = eAutomaticSyncResult.CLOUD_ERROR;
                }
            }

            return loUploadResult;
        }

        /// <summary>
        /// New method with full event list for bolus suggestion match
        /// </summary>
        /// <param name="poEvents">the new events to synchronize from the cloud</param>
        /// <param name="poPatientId">the patient id for the respective profile</param>
        private async Task<List<cEvent>> MatchBolusSuggestion(List<cEvent> poEvents, Guid poPatientId)
        {
            // Only events of type id 1 are offered for matching, and the loop stops at the first
            // successful match. Example: types 3, 1, 1 where the first type-1 event matches leaves
            // the second one unchecked. The same list is returned.
            foreach (var loEvent in poEvents)
            {
                if (loEvent.EventTypeId == 1)
                {
                    var lbResult = await moUIBolusCalcService.MatchBolusSuggestion(loEvent, poPatientId);
                    if (lbResult)
                    {
                        break;
                    }
                }
            }

            return poEvents;
        }

        private async Task<cPatientDTO> GetPatientDTO(cPatient poPatient)
        {
            // Returns null when the app profile row is missing.
            var loProfile = await moStorageService.GetObjectByID<cAppProfile>(poPatient.ProfileId);
            if (loProfile == null)
            {
                return null;
            }
            var loEventTypeRepo = new cEventTypeRepository(moStorageService);
            var laoEventTypes = await loEventTypeRepo.GetAll(poPatient.Id);
            // The device and event type lists are lazy Select results. They are evaluated when the
            // DTO is enumerated, not here.
            var laoEventTypeDTOList = laoEventTypes.Select(
                (cEventType arg) => new cEventTypeDTO
                {
                    Guid = arg.Id,
                    EventTypeName = arg.EventTypeName,
                    Unit = arg.Unit,
                    DecimalPlace = arg.DecimalPlace,
                    Diagram = arg.Diagram,
                    Carbohydrate = arg.Carbohydrate,
                    UnitFactor = arg.UnitFactor
                });

            var loDevicesRepo = new cDeviceRepository(moStorageService);
            var laoDevices = await loDevicesRepo.GetAllForPatientAccount(poPatient.Id);
            var laoDeviceDTOList = laoDevices.Select((cPatientDevice loDevice) =>
            {

                return new cDeviceDTO
                {
                    SerialNumber = loDevice.SerialNumber,
                    Mac = loDevice.Mac,
                    RT = loDevice.RT,
                    Guid = loDevice.Id
                };
            });


            var loLocalSettingsRepo = new cUserSettingsRepository(moStorageService);
            var loBoluscalcSettings = await loLocalSettingsRepo.GetBolusCalcSettings(poPatient.Id);
            var loBoluscalcSettingsCF = await loLocalSettingsRepo.GetBolusCalcSettingsCorrectionFactor(poPatient.Id);
            var loBoluscalcSettingsICRatio = await loLocalSettingsRepo.GetBolusCalcSettingsICRatio(poPatient.Id);
            var loBoluscalcSettingsTargetBG = await loLocalSettingsRepo.GetBolusCalcSettingsTargetBG(poPatient.Id);
            var laoAppSettings = await loLocalSettingsRepo.GetUserSettings(poPatient.Id);

            string ltLocation = null;
            // The country is filled only when the user allows location use. Otherwise it stays
            // null.
            var lbLocationValue = moUISettingsService.GetUserSettingBoolValue(poPatient.Id, eUserSettings.PARAM_USE_LOCATION.GetDescription());
            if (lbLocationValue)
            {
                ltLocation = await moDeviceInformationService.GetCurrentLocationCountryCode();
            }

            var loPatientDTO = new cPatientDTO
            {
                FirstName = poPatient.FirstName,
                MiddleName = poPatient.MiddleName,
                LastName = poPatient.LastName,
                Id = poPatient.Id,
                BirthDate = poPatient.Birthdate,
                RT = poPatient.RT,
                CreatedAt = poPatient.CreatedAt,
                Devices = laoDeviceDTOList,
                EventTypes = laoEventTypeDTOList,
                BoluscalcSettings = loBoluscalcSettings,
                BoluscalcSettingsCF = loBoluscalcSettingsCF,
                BoluscalcSettingsICRatio = loBoluscalcSettingsICRatio,
                BoluscalcSettingsTargetBG = loBoluscalcSettingsTargetBG,
                AppSettings = laoAppSettings,
                Country = ltLocation,
            };
            await Task.Run(() => { });
            return loPatientDTO;
        }

        /// <summary>
        /// starts the internal synchronization for two attempts 
        /// first attempt: accepted license not accepted, second with accepted terms ACCEPTED
        /// The only difference is, that the second one will never get into not accepted case.
        /// +++DO NOT+++ move ths request for accepted terms into the three other sync internals
        /// </summary>
        /// <param name="poPatientId">the id of the patient on the local device</param>
        /// <param name="ptAuthToken">the server authtoken</param>
        /// <param name="poToken">the cancellation token for the parallel task</param>
        /// <param name="pbGetOnly">true: do not synchronize local values with server values</param>
        /// <returns></returns>
        private async Task<eAutomaticSyncResult> StartSyncInternalTwice(Guid poPatientId, string ptAuthToken, CancellationToken poToken, bool pbGetOnly = false)
        {
            // When the first pass accepts outdated terms, it still holds the outdated session
            // result, so its PROFILE_UPDATED download does not run. The second pass gets a fresh
            // session and does the real work.
            var loTerms2018SyncResult = await StartSyncInternal(poPatientId, ptAuthToken, poToken, pbGetOnly);

            // after two calls to startsyncinternal, the terms were accepted and we return the actual result of the 
            // startsyncinternl function. If the initial call was ACCEPTED we return the result from the first call.
            if (loTerms2018SyncResult == eAutomaticSyncResult.ACCEPTED)
            {
                loTerms2018SyncResult = await StartSyncInternal(poPatientId, ptAuthToken, poToken, pbGetOnly);
            }

            return loTerms2018SyncResult;
        }

        /// <summary>
        /// Check against server if oldest event which is not supposed to be older 
        /// </summary>
        /// <param name="poPatient">the patient</param>
        /// <param name="ptAuthToken">token for the user session</param>
        private async Task<bool> DoCheckOldestEvent(cPatient poPatient, string ptAuthToken)
        {
            // Returns true only when a local pump is known, the server waits for a pump session,
            // and the login state moves to sending a login request.
            var loOldestRequestDTO = new cGetOldestEventForDeviceRequestDTO();
            var loPatientDevice = moDeviceInformationService.GetLocalGarvoDorDTO();
            if (loPatientDevice != null)
            {
                loOldestRequestDTO.DeviceDTO = new cDeviceDTO
                {
                    Guid = loPatientDevice.Guid,
                    Mac = loPatientDevice.Mac,
                    SerialNumber = loPatientDevice.SerialNumber,
                    RT = loPatientDevice.RT
                };
                loOldestRequestDTO.ProfileDTO = new cProfileDTO(poPatient.ProfileId);

                var loOldestResponseDTO = await moCloudService.GetOldestEventForDevice(loOldestRequestDTO, ptAuthToken);

                await moUIBolusCalcService.MatchBolusSuggestion(null, poPatient.Id);

                moLoggingService.Debug($"HeartbeatCheckOldestEvent: {loOldestResponseDTO.Result}");
                if (loOldestResponseDTO.Result == eCloudResult.WAITING_FOR_GARVODOR_SESSION)
                {
                    moLoggingService.Debug($"HeartbeatCheckOldestEvent: Call Heartbeat");
                    // SetLoginState runs on the thread pool, and its task is unwrapped by
                    // Task.Run.
                    ELoginStateResult loResult = await Task.Run(moGarvoDorConnectionStateService.SetLoginState);
                    return ELoginStateResult.STATE_SENDING_LOGIN_REQUEST == loResult;
                }
            }

            return false;
        }

        /// <summary>
        /// Starting the synchronization process with the valrolin cloud
        /// </summary>
        /// <param name="poPatientId">patient id</param>
        private async Task<eAutomaticSyncResult> StartSyncInternal(Guid poPatientId, string ptAuthToken, CancellationToken poToken, bool pbGetOnly = false)
        {
            // Linked profiles follow path A (session, downloads, timestamp update). Unlinked
            // profiles follow path B (push profile, rebind ids, heartbeats). Any exception
            // switches automatic sync off and returns a result code. ACCEPTED means the terms were
            // accepted during this pass.
            moLoggingService.Debug("automatically synchronization to cloud will be initiated...");

            // search all the events that haven't been send to the cloud yet
            var loPatient = await moStorageService.GetObjectByID<cPatient>(poPatientId);

            bool lbAcceptTerms2018Processed = false;

            // The oldest-event request is always sent. pbGetOnly only suppresses the early return.
            if (await DoCheckOldestEvent(loPatient, ptAuthToken) && pbGetOnly == false)
            {
                return eAutomaticSyncResult.NEED_SESSION_ACKNOWLEDGEMENT;
            }

            try
            {
                // check if the local app profile is registered and linked to the cloud-profile
                var lbLinkedWithOnlineProfile = (loPatient.DataStorageAccepted && !(string.IsNullOrEmpty((loPatient.LoginId))) && await moCloudService.IsCloudUserAuthenticated(loPatient.LoginId));

                // If cloud profile is linked, check for updates with timestamps                
                if (lbLinkedWithOnlineProfile)
                {
                    // The exception lands in the general catch below, which switches sync off and
                    // reports USER_OR_PROFILE_NOT_KNOWN.
                    if (loPatient.OnlineId == null)
                    {
                        throw new Exception("No online profile given");
                    }

                    // (A) check timestamps and download in case of updates
                    var loResultSyncSession = await moCloudService.CreateSyncSession(new cSyncSessionRequestDTO(loPatient.SyncSessionId), ptAuthToken);

                    // The second session with acceptance is not inspected. The rest of this pass
                    // keeps branching on the first response.
                    if (loResultSyncSession.Result == eCloudResult.OUTDATED_LICENSE_TERMS_VERSION)
                    {
                        var loSyncSession = await moCloudService.CreateSyncSession(new cSyncSessionRequestDTO(loPatient.SyncSessionId, true), ptAuthToken);
                        lbAcceptTerms2018Processed = true;
                    }

                    // Get-only stores a refresh transaction and downloads nothing.
                    if (pbGetOnly)
                    {
                        var loTransactionPackage = new cPatientModificationTransactionPackage(moTransactionService)
                            .AddPatientRefreshTransaction(loPatient);
                        await loTransactionPackage.SaveChanges();
                    }
                    else
                    {
                        // Download updates if some updates happened since last sync
                        if (loResultSyncSession.Result == eCloudResult.PROFILE_UPDATED)
                        {
                            // collect all the events
                            bool lbDataUpdated = false;
                            // Without a session DTO, nothing is downloaded and the profile
                            // timestamp is not updated.
                            if (loResultSyncSession.SyncSessionDTO != null)
                            {
                                // Enumarate device DTOs
                                var laoLocalDeviceDtos = new cDeviceRepository(moStorageService).GetAllDto(poPatientId);
                                var laoServerDevices = loResultSyncSession.SyncSessionDTO.Devices;

                                // The pump settings result is the starting value of lbDataUpdated.
                                lbDataUpdated = await SyncPumpSettings(loPatient.OnlineId.Value, poPatientId, ptAuthToken, pbGetOnly);

                                // add pump
                                if (loPatient.DataUpdated || laoServerDevices != null && laoServerDevices.Count() == 1)
                                {
                                    // && binds tighter than ||. This runs when DataUpdated is set,
                                    // or when the server sends exactly one device, and then only
                                    // the first server device is synchronised.
                                    var laoDeviceDtos = new List<cPatientDevice>();
                                    laoDeviceDtos.Add(laoServerDevices.First());
                                    await SyncLocalDevices(poPatientId, laoDeviceDtos, laoLocalDeviceDtos);
                                    lbDataUpdated = true;
                                }

                                // || short-circuits, so the full device list is synchronised only
                                // when nothing before reported an update.
                                lbDataUpdated = lbDataUpdated || await SyncLocalDevices(poPatientId, laoServerDevices, laoLocalDeviceDtos);

                                // Enumarate eventype DTOs
                                var laoServerEventTypeDtos = loResultSyncSession.SyncSessionDTO.EventTypes;
                                // The event types below are synchronised only while lbDataUpdated
                                // is still false. SyncLocalEventTypes always returns false.
                                var laoLocalEventTypeDtos = new cEventTypeRepository(moStorageService).GetAllDto(poPatientId);
                                // check for invalid eventype es per device
                                lbDataUpdated = lbDataUpdated || await SyncLocalEventTypes(poPatientId, laoServerEventTypeDtos, laoLocalEventTypeDtos);

                                // Update bolus calc settings
                                await SyncLocalBoluscalcSettings(poPatientId, loResultSyncSession.SyncSessionDTO.BoluscalcSettings,
                                    loResultSyncSession.SyncSessionDTO.BoluscalcSettingsCF, loResultSyncSession.SyncSessionDTO.BoluscalcSettingsICRatio,
                                    loResultSyncSession.SyncSessionDTO.BoluscalcSettingsTargetBG);

                                const string DIARY_SEND_AND_GET = "Diary_SendAndGet";
                                // Bolus matching runs only when the setting text is exactly "1".
                                // Any other value, or none, turns it off.
                                if (moUISettingsService.GetAppSettingStringValue(DIARY_SEND_AND_GET) == "1")
                                {
                                    // only these events will get the bolus suggestion check
                                    var lstNewOnlineEvents = loResultSyncSession.SyncSessionDTO.Events;

                                    // A null or empty event list skips matching.
                                    if (lstNewOnlineEvents != null && lstNewOnlineEvents.Count > 0)
                                    {
                                        // this could be done directly with liste new online events, but some
                                        // events already exist on the client and must not be checked.
                                        moLoggingService.Debug("BolusSuggestion:");
                                        // in case we aren't done with our database initialization, don't do the check
                                        // sql lite requests would get caught in multi-threading

                                        if (moStorageService.IsDbInitialized())
                                        {
                                            var lstMatchedEvents = await MatchBolusSuggestion(lstNewOnlineEvents, poPatientId);
                                            // Matched events are stored here regardless of the
                                            // Submitted flag checked below.
                                            await OverrideLocalEvents(poPatientId, lstMatchedEvents);
                                        }
                                        else
                                        {
                                            moLoggingService.Warning("Someone else checks the database state, event sync transmission might not be checked");
                                        }
                                    }
                                }
                                else
                                {
                                    moLoggingService.Debug("BolusSuggestion is switched off by settings");
                                }

                                // A null Submitted counts as false. The same || short-circuit
                                // applies.
                                if (loResultSyncSession.SyncSessionDTO.Submitted != null && (bool)loResultSyncSession.SyncSessionDTO.Submitted)
                                {
                                    lbDataUpdated = lbDataUpdated || await OverrideLocalEvents(poPatientId, loResultSyncSession.SyncSessionDTO.Events);
                                }

                                // handle the the PD settings
                                var loTransactionPackage = new cPatientModificationTransactionPackage(moTransactionService)
                                    .AddPatientRefreshTransaction(loPatient);
                                // The refresh transaction is stored after all local writes of this
                                // pass.
                                await loTransactionPackage.SaveChanges();
                                moLoggingService.Debug("automatic synchronization done.");

                                // The alert is shown only when OnAutomaticSync has subscribers.
                                // Its texts use the patient's default language.
                                if (OnAutomaticSync != null)
                                {
                                    await cThemedAlertService.ShowAsync(null, cTextService.Instance.Get_Text("/Apps/Diary/UpdateSuccess", loPatient.DefaultLanguage), null, cTextService.Instance.Get_Text("/Global/Ok", loPatient.DefaultLanguage));
                                }

                                // Now update profile (needs to happen last), PUT to update lastSyncTimeStamp
                                var loResultUpdateProfile = await moCloudService.UpdateProfile(new cUpdateProfileRequestDTO(loPatient.OnlineId.Value, DateTime.UtcNow),
                                    ptAuthToken);
                                // On OK the pump settings are synchronised once more. A failed
                                // timestamp update is only logged and the pass still succeeds.
                                if (loResultUpdateProfile.Result == eCloudResult.OK)
                                {
                                    moLoggingService.Debug($"Updated LastSyncTimestamp");
                                    await SyncPumpSettings(loPatient.OnlineId.Value, poPatientId, ptAuthToken, pbGetOnly);
                                }
                                else
                                {
                                    moLoggingService.Error($"Could not update LastSyncTimestamp: {loResultUpdateProfile.ErrorMessage}");
                                }
                            }
                        }
                    }
                }
                else
                {
                    // (B) Profile is not linked with server
                    // push as much data as possible to cloud during this transaction
                    // Enumarate device DTOs
                    moLoggingService.Debug("Sync push profile");

                    // The push response is replaced by the listing below, which supplies the cloud
                    // id.
                    var loResultPushProfile = await moCloudService.PushProfile(new cPushProfileRequestDTO(await GetPatientDTO(loPatient)), ptAuthToken);

                    // First throws when no patient is listed. That ends in the general catch with
                    // USER_OR_PROFILE_NOT_KNOWN.
                    loResultPushProfile = await moCloudService.GetModifieddeviceDTO(loPatient.ProfileId);

                    // this is the profile id on the server of the current logged in user.
                    var patientCloudId = loResultPushProfile.PatientDTOs.First().Id;

                    // WaitAll blocks the calling thread until both tasks end. A failure arrives as
                    // AggregateException in the general catch.
                    Task.WaitAll(new Task[]{
                    moDeviceInformationService.SetENVAliases(loPatient.ProfileId),
                    new cPatientModificationTransactionPackage(moTransactionService)
                        .AddUpdatePatientIdOnSubsequentTransactionsTransaction(patientCloudId, loPatient.Id)
                        .SaveChanges()
                    });

                    // Switch on synchronization
                    await moUISettingsService.SetUserSettingBoolValue(eUserSettings.PARAM_SYNC_SENT_EVENTS, poPatientId, true);

                    // One heartbeat is sent per local device. The resolution and speaker flags
                    // come from the local pump, or false when there is none.
                    var loDevices = await new cDeviceRepository(moStorageService).GetPatientDevices(loPatient.Id);

                    var loOwner = new cOwnerReferenceDTO(loPatient.ProfileId);
                    for (int i = 0; i < loDevices.Count; i++)
                    {
                        cPatientDevice loDevice = loDevices[i];
                        var loDeviceReference = new cDeviceReferenceDTO(loDevice.Id, loDevice.SerialNumber, loDevice.Mac, loDevice.RT);
                        var loGarvoDorInformationPUTRequestPayloadDTO = new cGarvoDorInformationPUTRequestPayloadDTO(null, loDeviceReference, null, true);
                        var loGarvoDorInformationPUTRequestDTO = new cGarvoDorInformationPUTRequestDTO(loOwner, loGarvoDorInformationPUTRequestPayloadDTO);

                        var loLocalGarvodor = moDeviceInformationService.GetLocalGarvoDor();
                        var loYpsopumDTO = new cGarvoDorDTO(
                            loDevice.Automations,
                            DateTime.UtcNow,
                            loLocalGarvodor?.IsResolutionMmol ?? false,
                            loLocalGarvodor?.GBGSpeakerSignals ?? false);
                        await moCloudService.SendHeartbeat(loGarvoDorInformationPUTRequestDTO, loYpsopumDTO, ptAuthToken);
                    }
                }
            }
            catch (cCloudException loEx)
            {
                moLoggingService.Error(loEx);
                // Any cloud failure switches automatic sync off for this patient.
                await moUISettingsService.SetUserSettingBoolValue(eUserSettings.PARAM_SYNC_SENT_EVENTS, poPatientId, false);
                moLoggingService.Error("automatic synchronization to cloud failed because of error: " + loEx.Message);
                // Outdated terms are reported as such. Every other cloud error is reported as an
                // unknown user or profile.
                var loErrorDTO = loEx.ErrorResult;

                // basically there is no matching local app profile for that cloud account
                return loErrorDTO.Result == eCloudResult.OUTDATED_LICENSE_TERMS_VERSION ? eAutomaticSyncResult.OUTDATED_LICENSE_TERMS_VERION : eAutomaticSyncResult.USER_OR_PROFILE_NOT_KNOWN;
            }
            catch (Exception loEx)
            {
                // Non-cloud failures also switch sync off, but only the message is logged.
                await moUISettingsService.SetUserSettingBoolValue(eUserSettings.PARAM_SYNC_SENT_EVENTS, poPatientId, false);
                moLoggingService.Error("automatic synchronization to cloud failed because of error: " + loEx.Message);
                // basically there is no matching local app profile for that cloud account
                return eAutomaticSyncResult.USER_OR_PROFILE_NOT_KNOWN;
            }

            // Reached only when no exception occurred.
            if (lbAcceptTerms2018Processed)
            {
                return eAutomaticSyncResult.ACCEPTED;
            }
            else
            {
                return eAutomaticSyncResult.SUCCESS;
            }
        }

        /// <summary>
        /// Gets a display name of the given cPatient object
        /// </summary>
        /// <param name="poPatient"></param>
        /// <returns></returns>
        private static string GetDisplayName(cPatient poPatient)
        {
            return GetDisplayName(poPatient.FirstName, poPatient.MiddleName, poPatient.LastName);
        }

        public async Task<bool> HasAcceptedTerms2018(string[] ptLogin)
        {
            // True only for AGREED. Every other state counts as not accepted.
            return await GetTermsAndCondiditionsState2018(null, ptLogin) == eTermsAndConditionsAccepted.AGREED;
        }

        /// <summary>
        /// Sets users accepted valrolin cloud terms and conditions 2018
        /// </summary>
        /// <param name="ptLogin">the online login name as array</param>
        /// <returns>true if is new, otherwise false</returns>
        public async Task<bool> SetUsersAcceptedTerms2018(string[] ptLogin)
        {
            // Returns the cloud service answer unchanged.
            return await moCloudService.SetUsersAcceptedTerms2018(new cAcceptDTO(ptLogin));
        }

        /// <summary>
        /// Gets a display name of the given cPatientDTO object
        /// </summary>
        /// <param name="poPatient"></param>
        /// <returns></returns>
        private static string GetDisplayName(cPatientDTO poPatient)
        {
            return GetDisplayName(poPatient.FirstName, poPatient.MiddleName, poPatient.LastName);
        }

        /// <summary>
        /// Gets a display name of the given names
        /// </summary>
        /// <param name="paNames">the names</param>
        /// <returns>the joined name</returns>
        private static string GetDisplayName(params string[] paNames)
        {
            // Null and empty parts are dropped and the rest joined with single spaces. Example:
            // "A", null, "C" gives "A C", and three empty parts give "". Whitespace-only parts are
            // kept.
            return string.Join(" ", paNames.Where((ltName) => !string.IsNullOrEmpty(ltName)));
        }

        /// <summary>
        /// Gets a pretty name of the given local app profile
        /// </summary>
        /// <param name="poPatientId">the patient identifier</param>
        private async Task UpdateAppProfileName(Guid poPatientId)
        {
            var loPatient = await moUIPatientService.GetPatient(poPatientId);
            var loProfile = await moStorageService.GetObjectByID<cAppProfile>(loPatient.ProfileId);
            // The profile name is rebuilt from the patient's current names each time.
            loProfile.Name = GetDisplayName(loPatient);
            await new cAppProfileRepository(moStorageService).Update(loProfile);
        }

        /// <summary>
        /// OVERRIDE_LOCAL_PROFILE means the server copy wins. OVERRIDE_ONLINE_PROFILE means the
        /// local copy wins.
        /// </summary>
        private enum eSyncProfileResult
        {
            OK,
            OVERRIDE_LOCAL_PROFILE,
            OVERRIDE_ONLINE_PROFILE
        }

        /// <summary>
        /// Synchronize profile
        /// </summary>
        private async Task<eSyncProfileResult> SyncProfile(cSyncSessionDTO poSyncSessionDTO, cPatientDTO poLocalPatient, bool pbUpdatedSinceLastSync, string ptAuthToken)
        {
            // update existing profile on client
            if (pbUpdatedSinceLastSync)
            {
                // update app profile name
                await UpdateAppProfileName(poLocalPatient.Id);

                // Null lists are replaced with empty ones so that the merges below always get a
                // list.
                if (poLocalPatient.AppSettings == null)
                {
                    poLocalPatient.AppSettings = new List<cUserSetting>();
                }
                if (poLocalPatient.EventTypes == null)
                {
                    poLocalPatient.EventTypes = new List<cEventTypeDTO>();
                }
                if (poLocalPatient.Devices == null)
                {
                    poLocalPatient.Devices = new List<cDeviceDTO>();
                }

                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.Devices, poLocalPatient.Devices, dto => dto.SerialNumber == poLocalPatient.SerialNumber, dto => dto.Mac == poLocalPatient.Mac);

                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.AppSettings, poLocalPatient.AppSettings, dto => dto.UserSettingTypeId == ((int)eUserSettings.PARAM_LANGUAGE));
                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.AppSettings, poLocalPatient.AppSettings, dto => dto.UserSettingTypeId == ((int)eUserSettings.PARAM_LOC_TYPE_DATE));
                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.AppSettings, poLocalPatient.AppSettings, dto => dto.UserSettingTypeId == ((int)eUserSettings.PARAM_LOC_TYPE_TIME));
                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.AppSettings, poLocalPatient.AppSettings, dto => dto.UserSettingTypeId == ((int)eUserSettings.PARAM_BOLUS_UNIT));
                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.AppSettings, poLocalPatient.AppSettings, dto => dto.UserSettingTypeId == ((int)eUserSettings.PARAM_BG_UNIT));
                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.AppSettings, poLocalPatient.AppSettings, dto => dto.UserSettingTypeId == ((int)eUserSettings.PARAM_USE_LOCATION));
                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.AppSettings, poLocalPatient.AppSettings, dto => dto.UserSettingTypeId == ((int)eUserSettings.PARAM_BLE_TIMEOUT));
                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.AppSettings, poLocalPatient.AppSettings, dto => dto.UserSettingTypeId == ((int)eUserSettings.PARAM_ONLINE_UPDATE_INIT));
                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.AppSettings, poLocalPatient.AppSettings, dto => dto.UserSettingTypeId == ((int)eUserSettings.PARAM_LOC_LASTSETDATE));
                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.AppSettings, poLocalPatient.AppSettings, dto => dto.UserSettingTypeId == ((int)eUserSettings.PARAM_LOC_LASTSETTIME));

                var loTransactionPackage = new cPatientModificationTransactionPackage(moTransactionService)
                    .AddPatientRefreshTransaction(poLocalPatient.Id, poSyncSessionDTO);
                // The merged session is stored locally before it is pushed back.
                await loTransactionPackage.SaveChanges();

                // If update is ok, send back sync session with new values    
                if (poSyncSessionDTO.SyncSessionId == null)
                {
                    // A session without an id is not pushed back.
                    return eSyncProfileResult.OK;
                }

                var loResult = await moCloudService.PushSyncSession(new cSyncSessionRequestDTO(poSyncSessionDTO), ptAuthToken);
                if (loResult.SyncResult == eSyncResult.OK)
                {
                    return eSyncProfileResult.OK;
                }

                // The server rejected the pushed session as outdated, so the server copy wins.
                if (loResult.SyncResult == eSyncResult.OUTDATED)
                {
                    return eSyncProfileResult.OVERRIDE_LOCAL_PROFILE;
                }

                if (loResult.SyncResult == eSyncResult.INVALID_DATA)
                {
                    // Sync results not handled here fall through to OK.
                    return eSyncProfileResult.OVERRIDE_ONLINE_PROFILE;
                }
            }
            // no changes to the profile happened since last sync => Sync event type changes and settings only 
            else
            {
                // Without profile changes, only event types and the two mandatory flags are
                // merged.
                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.EventTypes, poLocalPatient.EventTypes, dto => dto.EventTypeName == poLocalPatient.EventTypeName);
                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.AppSettings, poLocalPatient.AppSettings, dto => dto.UserSettingTypeId == ((int)eUserSettings.PARAM_MEAL_MANDATORY));
                OverrideOrAddSyncSessionValueWithLocalValue(poSyncSessionDTO.AppSettings, poLocalPatient.AppSettings, dto => dto.UserSettingTypeId == ((int)eUserSettings.PARAM_BOLUS_MANDATORY));

                var loTransactionPackage = new cPatientModificationTransactionPackage(moTransactionService)
                    .AddPatientRefreshTransaction(poLocalPatient.Id, poSyncSessionDTO);
                await loTransactionPackage.SaveChanges();
            }

            return eSyncProfileResult.OK;
        }

        /// <summary>
        /// Checks if a patient exists in the app profiles which has another online id as the given one but the same login id
        /// This relations can happen due to a failed logout of the user and should be removed to prevent faults during synchronization with the cloud
        /// </summary>
        /// <param name="poLocalPatientId">The local patient identifier.</param>
        /// <param name="poOnlineId">The online identifier.</param>
        private async Task<bool> CheckForDifferentExistingPatient(Guid poLocalPatientId, Guid poOnlineId)
        {
            // local app profile got converted into an online app profile (or was created as an online profile then in the first place)
            var lbPatient = await moUIPatientService.GetPatient(poLocalPatientId);
            // Never set to true, so every path returns false.
            var lbSyncHasTakenPlace = false;

            if (lbPatient != null)
            {
                // local patient, registered on the local app profile
                // update authentication informatoin according to the new login
                var loLocalPatientId = lbPatient.Id;
                var loLoginId = lbPatient.LoginId;

                // lookup the ORM profile of the local app profile
                var loLocalAppProfile = await moStorageService.GetObjectByID<cAppProfile>(lbPatient.ProfileId);

                // Cloud profiles that share this login but have a different online id are rebound
                // below.
                var laoExistingPatientDTOs = await moCloudService.GetLinkedDeviceDTOs(poOnlineId);

                var loSelectedLocalAppProfile = await GetByPatientId(loLocalPatientId);

                // case: local app profile selected        
                if (loSelectedLocalAppProfile != null)
                {
                    // local patient, registered on the selected app profile
                    // update authentication informatoin according to the new login
                    var loSelectedLocalPatientId = loSelectedLocalAppProfile.PatientId;
                    var loSelectedLoginId = loSelectedLocalAppProfile.LoginId;

                    // if logins match, but the online ids are different
                    var laExistingDifferencPatientDtos = System.Linq.Enumerable.Where(laoExistingPatientDTOs, ltPatientDTO => ltPatientDTO.ProfileOwner.LoginId == loSelectedLoginId && ltPatientDTO.ProfileOwner.OnlineId != poOnlineId);

                    // For each match, a new local patient is inserted, the app profile is pointed
                    // at it, and the selected patient's data is moved over. With several matches,
                    // the profile ends on the last one.
                    foreach (var loSelecteLocalAppProfileOnlineProfile in laExistingDifferencPatientDtos)
                    {
                        // build the local representation of the online profile (online profile may already exist and therefore this operation is an update)
                        // WARNING: overwrite also the local login id, because they should always be the same (a profile should not have multiple logins on a local app profile)
                        var loNotYetExistingOnlineProfile = new cPatient
                        {
                            FirstName = loSelecteLocalAppProfileOnlineProfile.FirstName,
                            MiddleName = loSelecteLocalAppProfileOnlineProfile.MiddleName,
                            LastName = loSelecteLocalAppProfileOnlineProfile.LastName,
                            Birthdate = loSelecteLocalAppProfileOnlineProfile.BirthDate,
                            LastSyncTimestamp = null,
                            LoginId = loSelecteLocalAppProfileOnlineProfile.ProfileOwner.LoginId,
                            OnlineId = loSelecteLocalAppProfileOnlineProfile.ProfileOwner.OnlineId,
                            SyncSessionId = loSelecteLocalAppProfileOnlineProfile.ProfileOwner.SyncSessionId,
                            CreatedAt = DateTime.UtcNow,
                            IsDeleted = false
                        };

                        var loAppProfileRepo = new cAppProfileRepository(moStorageService);
                        var loPatientRepo = new cPatientRepository(moStorageService);

                        // save the result
                        var loLocalAppPatient = await loPatientRepo.Insert(loNotYetExistingOnlineProfile);

                        // switch local profile names
                        loLocalAppProfile.PatientId = loLocalAppPatient.Id;
                        loLocalAppProfile.Name = GetDisplayName(loSelecteLocalAppProfileOnlineProfile);

                        await loAppProfileRepo.Update(loLocalAppProfile);

                        // all local user's settings just become invalid! And need to be synced with the cloud
                        new cDeviceRepository(moStorageService).UpdatePatientAccount(loSelectedLocalPatientId, loLocalAppPatient);
                        new cUserSettingsRepository(moStorageService).UpdatePatientAccount(loSelectedLocalPatientId, loLocalAppPatient);
                        new cEventRepository(moStorageService).UpdatePatientAccount(loSelectedLocalPatientId, loLocalAppPatient);
                        new cEventTypeRepository(moStorageService).UpdatePatientAccount(loSelectedLocalPatientId, loLocalAppPatient);
                        new cCarbohydrateRepository(moStorageService).UpdatePatientAccount(loSelectedLocalPatientId, loLocalAppPatient);
                        new cUnitOfMeasurementRepository(moStorageService).UpdatePatientAccount(loSelectedLocalPatientId, loLocalAppPatient);

                        // The pump connection state is reset because the data now belongs to
                        // another patient.
                        moGarvoDorConnectionStateService.ResetConnectionState();

                        // while thie rror occurs only in the case of a user with multiple devices that where registered locally, but belong to different online profiles, we will override all local with online values
                        moLoggingService.Information("Resove foreign local profile!");
                    }
                }

                // Same rebinding by the local patient's own login. Here the old local patient is
                // deleted afterwards.
                var loExistingDifferencPatientDtos = System.Linq.Enumerable.Where(laoExistingPatientDTOs, ltPatientDTO => ltPatientDTO.ProfileOwner.LoginId == loLoginId && ltPatientDTO.ProfileOwner.OnlineId != poOnlineId);

                foreach (var loExistingOnlineProfile in loExistingDifferencPatientDtos)
                {
                    // we replace the link, so that the local profile is representing the local patient with the new online profile
                    // build the local representation of the online profile (online profile may already exist and therefore this operation is an update)
                    // WARNING: overwrite also the local login id, because they should always be the same (a profile should not have multiple logins on a local app profile)
                    var loNotYetExistingOnlineProfile = new cPatient
                    {
                        FirstName = loExistingOnlineProfile.FirstName,
                        MiddleName = loExistingOnlineProfile.MiddleName,
                        LastName = loExistingOnlineProfile.LastName,
                        Birthdate = loExistingOnlineProfile.BirthDate,
                        LastSyncTimestamp = null,
                        LoginId = loExistingOnlineProfile.ProfileOwner.LoginId,
                        OnlineId = loExistingOnlineProfile.ProfileOwner.OnlineId,
                        SyncSessionId = loExistingOnlineProfile.ProfileOwner.SyncSessionId,
                        CreatedAt = DateTime.UtcNow,
                        IsDeleted = false
                    };

                    var loAppProfileRepo = new cAppProfileRepository(moStorageService);
                    var loPatientRepo = new cPatientRepository(moStorageService);

                    var loLocalAppPatient = await loPatientRepo.Insert(loNotYetExistingOnlineProfile);

                    loLocalAppProfile.PatientId = loLocalAppPatient.Id;
                    loLocalAppProfile.Name = GetDisplayName(loExistingOnlineProfile);

                    await loAppProfileRepo.Update(loLocalAppProfile);

                    // The rows moved above still refer to the deleted patient's id.
                    await loPatientRepo.Delete(lbPatient);

                    // while thie rror occurs only in the case of a user with multiple devices that where registered locally, but belong to different online profiles, we will override all local with online values
                    moLoggingService.Information("TODO: Multiple owners please review!");
                }

                // if local id is used (but respective user or login were deleted): create new local user with current login id                
                lbPatient = await moUIPatientService.GetPatient(poLocalPatientId);
                // After rebinding, the original id may be gone. It is then recreated with empty
                // names and the same id so that callers keep a valid patient.
                if (lbPatient == null)
                {
                    lbPatient = new cPatient
                    {
                        Id = poLocalPatientId,
                        FirstName = "",
                        MiddleName = "",
                        LastName = ""
                    };

                    // overwrite also the local login id, because they should always be the same (a profile should not have multiple logins on a local app profile)
                    lbPatient.LoginId = loLoginId;
                    // With no OnlineId and no SyncSessionId, the patient counts as never
                    // connected, for example in OverrideLocalProfile and SyncLocalDevices.
                    lbPatient.OnlineId = null;
                    lbPatient.SyncSessionId = null;

                    lbPatient.CreatedAt = DateTime.UtcNow;
                    lbPatient.IsDeleted = false;

                    // save the result
                    lbPatient = await new cPatientRepository(moStorageService).Insert(lbPatient);

                    // update the local modification transactions to bind it to the correct local patient
                    new cPatientModificationTransactionRepository(moStorageService).Save(loLocalPatientId, lbPatient.Id);

                    moLoggingService.Information("TODO: Change owner ProfileOwner please review!");
                }
                else
                {
                    lbPatient.LoginId = loLoginId;
                    lbPatient.OnlineId = null;
                    lbPatient.SyncSessionId = null;

                    // save the result
                    await new cPatientRepository(moStorageService).Update(lbPatient);
                }
            }

            return lbSyncHasTakenPlace;
        }

        /// <summary>
        /// Replaces local synced data with the server state. Returns false when the server DTO is
        /// null or any step fails (logged), and true after all steps. Only Id is read from the
        /// local DTO.
        /// </summary>
        private async Task<bool> OverrideLocalProfile(cPatientDTO poLocalPatientDto, cPatientDTO poServerPatientDto)
        {
            try
            {
                var loPatient = await moUIPatientService.GetPatient(poLocalPatientDto.Id);

                if (poServerPatientDto == null)
                {
                    return false;
                }

                if (loPatient.SyncSessionId == null)
                {
                    // local profile hasn't yet been connected with the server before (case B) (in first call of this method)
                }
                else
                {
                    // save already the local events to the old profile first (save it into the old system)
                    var loPatientRepo = new cPatientRepository(moStorageService);
                    // Takes the login and online ids from the server profile owner and switches
                    // automatic sync off. The caller has to switch it on again.
                    await loPatientRepo.OverrideSyncLogin(loPatient.Id, poServerPatientDto.ProfileOwner.LoginId, poServerPatientDto.ProfileOwner.OnlineId, poServerPatientDto.ProfileOwner.SyncSessionId, poServerPatientDto.CreatedAt);
                    await moUISettingsService.SetUserSettingBoolValue(eUserSettings.PARAM_SYNC_SENT_EVENTS, loPatient.Id, false);
                }

                // Update local names
                await UpdateAppProfileName(loPatient.Id);

                await new cDeviceRepository(moStorageService).OverrideSyncedDevices(loPatient.Id);

                await new cEventTypeRepository(moStorageService).OverrideSyncedEventTypes(loPatient.Id);

                // This flag is false, so the server settings are applied whenever a list is sent.
                var lbTemporaryIsMigrationBeRemoved = false;
                if (poServerPatientDto.AppSettings != null && !lbTemporaryIsMigrationBeRemoved)
                {
                    await new cUserSettingsRepository(moStorageService).OverrideSyncedSettingValues(loPatient.Id, poServerPatientDto.AppSettings);
                }

                var loEventRepo = new cEventRepository(moStorageService);
                // Deleted events are erased before the local transactions, which are cleared last.
                await loEventRepo.EraseDeletedEvents(loPatient.Id);

                // trigger clearing the local transactions
                var liLocalTransactionsDeleted = await new cPatientModificationTransactionRepository(moStorageService).EraseLocalTransactions(poLocalPatientDto.Id);
                // The count is only logged. Zero is a normal result.
                moLoggingService.Debug($"Erased {liLocalTransactionsDeleted} local transactions");

                return true;
            }
            catch (Exception loEx)
            {
                moLoggingService.Error(loEx);
                return false;
            }
        }

        private Task<bool> OverrideLocalProfile(cPatientDTO poOnlinePatient, Guid poPatientIdLocal)
        {
            // The other overload reads only Id from the local DTO.
            var loEmptyPatientDto = new cPatientDTO
            {
                Id = poPatientIdLocal,
                EventTypes = new cEventTypeDTO[0],
                Devices = new cDeviceDTO[0]
            };

            return OverrideLocalProfile(loEmptyPatientDto, poOnlinePatient);
        }

        /// <summary>
        /// Each non-null server device that is missing locally or not owned by the patient is
        /// rebuilt and inserted or updated. An existing owned device is only reactivated. Returns
        /// true when an insert or update was queued; a reactivation does not count.
        /// </summary>
        private async Task<bool> SyncLocalDevices(Guid poPatientId, List<cPatientDevice> poServerDevices, List<cPatientDevice> poLocalDevices)
        {
            var loTaskDel = new List<Task>();

            var loDeviceRepo = new cDeviceRepository(moStorageService);
            foreach (var loDevice in poServerDevices)
            {
                if (loDevice != null)
                {
                    var loLocalDevice = await moStorageService.GetObjectByID<cPatientDevice>(loDevice.Id);

                    if (null == loLocalDevice || !await new cPatientRepository(moStorageService).IsOwner(loDevice.Id, poPatientId))
                    {
                        var loNotYetExistingDevice = new cPatientDevice
                        {
                            Id = loDevice.Id,
                            AccountId = poPatientId,
                            FirmwareVersion = loDevice.FirmwareVersion,
                            IsActive = true,
                            Mac = loDevice.Mac,
                            System = moDeviceInformationService.GetPlatform(), // always set local platform
                            RT = loDevice.RT,
                            SerialNumber = loDevice.SerialNumber
                        };


                        // in that case we are updating the device automations 
                        var existingDevice = await new cDeviceRepository(moStorageService).Get(poPatientId);
                        // Arrays of different length count as different. When both exist and
                        // differ, the local automations are kept. Example: local 1,0,… against
                        // server 0,0,… keeps 1,0,….
                        if (existingDevice?.Automations != null && loDevice.Automations != null &&
                            !(existingDevice.Automations.Length == loDevice.Automations.Length && Enumerable.Range(0, existingDevice.Automations.Length)
                            .All(i => existingDevice.Automations[i] == loDevice.Automations[i])))
                        {
                            loNotYetExistingDevice.Automations = existingDevice.Automations;
                            await moUISettingsService.SetSMBDefault(loDevice.RT);
                        }

                        // if there is no custom automation configured, we set it default
                        if (loNotYetExistingDevice.Automations == null)
                        {
                            // With no automations on either side, 14 zero bytes are stored and the
                            // SMB default is set.
                            loNotYetExistingDevice.Automations = new byte[14];
                            await moUISettingsService.SetSMBDefault(loDevice.RT);
                        }

                        // save the result
                        var loPatientRepo = new cPatientRepository(moStorageService);
                        var loDevRepo = new cDeviceRepository(moStorageService);
                        var loPatient = await loPatientRepo.Get(poPatientId);
                        var loDevices = await loDevRepo.GetAllForPatientAccount(poPatientId);

                        // if there already is a unsynced device - we need to delete it before adding the new synced device
                        if (loPatient.SyncSessionId == null)
                        {
                            // An unconnected patient loses all its devices first, so only the
                            // synced device remains.
                            foreach (var device in loDevices)
                            {
                                await loDeviceRepo.Delete(device);
                            }

                            // Inserts and updates are queued and awaited together at the end.
                            loTaskDel.Add(loDeviceRepo.Insert(loNotYetExistingDevice));
                        }
                        else
                        {
                            loTaskDel.Add(loDeviceRepo.Update(loNotYetExistingDevice));
                        }
                    }
                    else
                    {
                        // only allow updates in case the active state differs
                        if (loLocalDevice.IsActive != true)
                        {
                            // Only inactive devices are written. Active ones cause no write.
                            loLocalDevice.IsActive = true;
                            await loDeviceRepo.Update(loLocalDevice);
                        }
                    }
                }
            }

            // Blocks the thread until all queued writes finish. A failure surfaces as
            // AggregateException.
            Task.WaitAll(loTaskDel.ToArray());

            return loTaskDel.Any();
        }

        /// <summary>
        /// Synchronizes the event types with the cloud
        /// </summary>
        /// <param name="poPatientId">The patient identifier.</param>
        /// <param name="poServerEventTypeDtos">The server event type dtos.</param>
        /// <param name="poLocalEventTypeDtos">The local event type dtos.</param>       
        /// <returns></returns>
        private async Task<bool> SyncLocalEventTypes(Guid poPatientId, List<cEventTypeDTO> poServerEventTypeDtos, List<cEventTypeDTO> poLocalEventTypeDtos)
        {
            // CATEGORY types and types without a Guid are skipped. Missing types are inserted and
            // changed ones updated. Always returns false, so callers chaining with || continue.
            var loTaskDel = new List<Task>();
            var loEventTypeRepo = new cEventTypeRepository(moStorageService);
            foreach (var loServerEventType in poServerEventTypeDtos)
            {
                // devices are NOT allowed to set their eventypes
                if (loServerEventType.CateUniqueName == "CATEGORY")
                {
                    continue;
                }

                if (loServerEventType.Guid != null)
                {
                    // ensure integrity
                    var loEventType = await moStorageService.GetObjectByID<cEventType>((Guid)loServerEventType.Guid);

                    if (null == loEventType)
                    {
                        var loNotYetExistingEventType = new cEventType
                        {
                            Id = (Guid)loServerEventType.Guid,
                            DecimalPlace = loServerEventType.DecimalPlace,
                            IsDeleted = false,
                            Diagram = loServerEventType.Diagram,
                            EventTypeName = loServerEventType.EventTypeName,
                            PatientAccountId = poPatientId,
                            Carbohydrate = loServerEventType.Carbohydrate,
                            Unit = loServerEventType.Unit,
                            UnitFactor = loServerEventType.UnitFactor,
                            CreatedAt = DateTime.UtcNow
                        };

                        loTaskDel.Add(loEventTypeRepo.Insert(loNotYetExistingEventType));
                    }
                    else
                    {
                        var lbAlias = false;

                        // The alias is taken from the server name once and never replaced later.
                        if (loEventType.Alias == null)
                        {
                            loEventType.Alias = loServerEventType.EventTypeName;
                            lbAlias = true;
                        }

                        // A newly set alias forces a write even when no other field differs.
                        if (loEventType.EventTypeName != loServerEventType.EventTypeName ||
                            loServerEventType.Carbohydrate != loEventType.Carbohydrate ||
                            loEventType.DecimalPlace != loServerEventType.DecimalPlace ||
                            loEventType.Diagram != loServerEventType.Diagram ||
                            loEventType.Unit != loServerEventType.Unit ||
                            loEventType.UnitFactor != loServerEventType.UnitFactor || lbAlias == true)
                        {
                            loEventType.EventTypeName = loServerEventType.EventTypeName;
                            loEventType.Carbohydrate = loServerEventType.Carbohydrate;
                            loEventType.DecimalPlace = loServerEventType.DecimalPlace;
                            loEventType.Diagram = loServerEventType.Diagram;
                            loEventType.Unit = loServerEventType.Unit;
                            loEventType.UnitFactor = loServerEventType.UnitFactor;

                            loTaskDel.Add(loEventTypeRepo.Update(loEventType));
                        }
                    }
                }
            }

            Task.WaitAll(loTaskDel.ToArray());

            // check if events can be mapped to an existing event type
            if (loTaskDel.Any())
            {
                // The consistency check runs only when at least one type was written.
                await moGarvodorImportService.CheckEvents(new cCheckEventTypeConsistensyRequest(poPatientId));
            }

            return false;
        }

        /// <summary>
        /// Events without an OnlineId are skipped. Every write sets CreatedAt to now. Writes run
        /// concurrently and are awaited together. Returns true when at least one write was issued.
        /// </summary>
        private async Task<bool> OverrideLocalEvents(Guid poPatientId, List<cEvent> poEvents)
        {
            var loEventRepo = new cEventRepository(moStorageService);
            var loAllParallelInserts = new List<Task>();
            foreach (var loServerEvent in poEvents)
            {
                if (null != loServerEvent.OnlineId)
                {
                    var loEvent = poEvents.FirstOrDefault((arg) =>
                    {
                        return arg.OnlineId == loServerEvent.OnlineId;
                    });

                    if (null == loEvent)
                    {
                        // ensure integrity
                        loEvent = await moStorageService.GetObjectByID<cEvent>(loEvent.Id);
                    }

                    if (null == loEvent)
                    {
                        // it's a new event, add to event database
                        var loNotYetExistingEvent = new cEvent
                        {
                            OnlineId = loServerEvent.OnlineId,
                            PatientAccountId = poPatientId,
                            Value = loServerEvent.Value,
                            Intake = loServerEvent.Intake,
                            EventTime = loServerEvent.EventTime,
                            EventTypeId = loServerEvent.EventTypeId,
                            FirstEventPump = loServerEvent.FirstEventPump,
                            LastEventPump = loServerEvent.LastEventPump,
                            CreatedAt = DateTime.UtcNow
                        };

                        loAllParallelInserts.Add(loEventRepo.Insert(loNotYetExistingEvent));
                    }
                    else
                    {
                        var loNotYetExistingEvent = new cEvent
                        {
                            Id = ((cEvent)loEvent).Id,
                            OnlineId = loServerEvent.OnlineId,
                            PatientAccountId = poPatientId,
                            Value = loServerEvent.Value,
                            Intake = loServerEvent.Intake,
                            EventTime = loServerEvent.EventTime,
                            EventTypeId = loServerEvent.EventTypeId,
                            FirstEventPump = loServerEvent.FirstEventPump,
                            LastEventPump = loServerEvent.LastEventPump,
                            CreatedAt = DateTime.UtcNow
                        };

                        loAllParallelInserts.Add(loEventRepo.Update((cEvent)loNotYetExistingEvent));
                    }
                }
            }

            // Blocks until all writes finish. A failure surfaces as AggregateException.
            Task.WaitAll(loAllParallelInserts.ToArray());
            return loAllParallelInserts.Any();
        }

        /// <summary>
        /// Synchronization PD settings
        /// </summary>
        /// <param name="poOnlinePatientId">The online patient identifier.</param>
        /// <param name="poPatientId">The patient identifier.</param>
        /// <param name="ptAuthToken">The authentication token.</param>
        /// <param name="pbSendOnly">if set to <c>true</c> [pb send only].</param>
        private async Task<bool> SyncPumpSettings(Guid poOnlinePatientId, Guid poPatientId, string ptAuthToken, bool pbSendOnly)
        {
            // Every failure, including exceptions, yields false. Basal programs are replaced from
            // the cloud before pbSendOnly is checked.
            try
            {
                if (poOnlinePatientId == null || ptAuthToken == null)
                {
                    return false;
                }

                var loLocalDevice = await new cDeviceRepository(moStorageService).GetPatientDevices(poPatientId);

                var loResultDeviceDto = await moCloudService.GetModifieddeviceDTO(poOnlinePatientId, ptAuthToken);

                var loOnlineDevice = loResultDeviceDto.PatientDTOs.FirstOrDefault();
                if (loOnlineDevice == null)
                {
                    // Without an online device, no basal programs are touched.
                    return false;
                }

                await AddBasalPrograms(poPatientId, new cDeviceUploadDTO
                {
                    DeviceRT = loOnlineDevice.RT,
                    DeviceMac = loOnlineDevice.Mac,
                    DeviceGuid = loOnlineDevice.Guid,
                    DeviceSerialNumber = loOnlineDevice.SerialNumber,
                    ProfileOwnerGuid = poOnlinePatientId,
                    ProfileId = poPatientId,
                    BasalPrograms = loOnlineDevice.BasalPrograms
                });

                // With pbSendOnly true, nothing is pushed back to the cloud.
                if (pbSendOnly)
                {
                    return true;
                }

                // the user changed the settings on the pump
                // check the PD settings and send it to the online profile
                var loGarvodorSettings = moDeviceInformationService.GetLocalGarvoDor();
                // Only the first local device is considered. An empty device list throws here and
                // the catch turns that into false.
                if (loGarvodorSettings != null && (loLocalDevice[0].RT == "GarvoDor" || loLocalDevice[0].RT == "Acrobat") && loOnlineDevice.ErrorCode == 4415)
                {
                    var loPatient = await moUIPatientService.GetPatient(poPatientId);
                    if (loPatient.DataStorageAccepted)
                    {
                        var loPatientDevice = new cDeviceUploadDTO
                        {
                            DeviceRT = loLocalDevice[0].RT,
                            DeviceMac = loLocalDevice[0].Mac,
                            ProfileId = loPatient.ProfileId,
                            DeviceSerialNumber = loLocalDevice[0].SerialNumber,
                            DeviceAutomations = loLocalDevice[0].Automations,
                            ProfileOwnerGuid = loPatient.OnlineId.Value
                        };
                        // A patient without OnlineId throws on Value and ends as false.
                        var loResultPush = await moCloudService.PushPDSettings(new cDeviceUploadRequestDTO(loPatientDevice), ptAuthToken);
                        if (loResultPush == null || loResultPush.DeviceUploadDTO == null)
                        {
                            return false;
                        }
                        else
                        {
                            // The pump update is sent only when the response names the local pump
                            // by both serial number and MAC.
                            if (loGarvodorSettings.SerialNumber == loResultPush.DeviceUploadDTO.DeviceSerialNumber && loGarvodorSettings.Mac == loResultPush.DeviceUploadDTO.DeviceMac)
                            {
                                // set settings on Pump
                                await Task.Run(async () =>
                                {
                                    // call PUT
                                    await moCloudService.HeartbeatUpdateGarvoDor(loLocalDevice[0], ptAuthToken, DateTime.UtcNow, loGarvodorSettings.IsResolutionMmol, loGarvodorSettings.GBGSpeakerSignals);
                                });
                                return true;
                            }

                            return false;
                        }
                    }

                    return false;
                }

                return true;
            }
            catch
            {
                // All exceptions are swallowed and reported as false.
                return false;
            }
        }

        /// <summary>
        /// Adds the basal programs.
        /// </summary>
        /// <param name="poPatientId">The patient identifier.</param>
        /// <param name="loDeviceUploadDto">The device upload Dto.</param>
        private async Task AddBasalPrograms(Guid poPatientId, cDeviceUploadDTO loDeviceUploadDto)
        {
            // enumerate basal programs
            await new cBasalProfileRepository(moStorageService).Clear(loDeviceUploadDto.ProfileId);

            // The stored programs are cleared first, so a null list or more than five programs
            // leaves none. Example: six programs from the cloud give an empty basal list.
            if (loDeviceUploadDto.BasalPrograms != null && loDeviceUploadDto.BasalPrograms.Length <= 5)
            {
                foreach (var loBasalProgramm in loDeviceUploadDto.BasalPrograms)
                {
                    await new cBasalProfileRepository(moStorageService).Update(new cBasalProfile()
                    {
                        PatientAccountId = loDeviceUploadDto.ProfileId,
                        DeviceMac = loDeviceUploadDto.DeviceMac,
                        DeviceSerialNumber = loDeviceUploadDto.DeviceSerialNumber,
                        BasalProfileName = loBasalProgramm.Name,
                        BasalProfile = new cBasalSegment(loBasalProgramm).ToByteArray(),
                        CreatedAt = DateTime.UtcNow,
                    });
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets the countrylist differentiated by devices and eventtyps
        /// </summary>
        /// <returns></returns>
        public Task<List<string>> GetCountries()
        {
            var loDistributorRepo = new cDistributorRepository(moStorageService);
            // Read from the local distributor table. No cloud call is made.
            return loDistributorRepo.GetCountries();
        }

        /// <summary>
        /// Gets the distributors.
        /// </summary>
        /// <returns></returns>
        public Task<List<cDistributor>> GetDistributors()
        {
            var loDistributorRepo = new cDistributorRepository(moStorageService);
            return loDistributorRepo.GetAll();
        }

        #endregion
    }
}

/*
 * Gates automatic cloud sync for a patient, creates the cloud patient, and passes account, login,
 * password, version and distributor calls on to other methods of this class. Auto sync counts as
 * active only when the patient's first profile mapping is connected to the cloud. With time-span
 * checking on, a sync is skipped when either the last auto-sync start or the patient's client sync
 * timestamp counts as done. CancelAndSuspend and ResumeAllSyncs flip the connection-state flags
 * and the suspended flag in opposite directions.
 */
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        /// <summary>
        /// Static, so one lock is shared by every instance of the service; it guards the writes to
        /// mbSuspended.
        /// </summary>
        private static object soLock = new object();
        private static bool sbSyncIsRunning = false;

        public async Task<bool> IsAutoSyncActive(Guid poPatientId)
        {
            // Only the first mapping found is consulted; a patient with no mapping is treated as
            // not auto-syncing.
            List<cPatientProfileMapping> loMappings = await new cPatientProfileMappingRepository(moStorageService).GetByPatientId(poPatientId);
            cPatientProfileMapping loMapping = loMappings.FirstOrDefault();
            if (loMapping == null)
                return false;

            return await moUISettingsService.IsConnectedToCloud(loMapping.ProfileId);
        }

        public async Task<bool> SyncAlreadyDone(Guid poPatientId)
        {
            // The stored last auto-sync start is checked first, with null as the default when it
            // is unset; the patient record is read only when this check does not already report
            // done.
            DateTime? loLastSync = await moUISettingsService.GetPatientSetting(cSettingKeys.ProfileSettings.eDateTime.LastAutoSyncStart, poPatientId, default(DateTime?));
            if (SyncAlreadyDone(loLastSync))
                return true;

            var loPatientResult = await new cPatientRepository(moStorageService).TryGetByIDUnique(poPatientId);
            if (loPatientResult.Success)
            {
                loLastSync = loPatientResult.Result.LastClientSyncTimeStampUTC;
                return SyncAlreadyDone(loLastSync);
            }

            // An unknown patient reports not done, so a caller would go on to sync.
            return false;
        }

        public async Task StartRestrictedAutomaticSync(Guid poPatientId, bool pbCheckTimeSpan)
        {
            if (!await IsAutoSyncActive(poPatientId))
                return;

            // With pbCheckTimeSpan false, lbSyncDone stays false and the sync starts
            // unconditionally. With true, the two done checks decide.
            bool lbSyncDone = pbCheckTimeSpan;
            if (lbSyncDone)
                lbSyncDone = await SyncAlreadyDone(poPatientId);

            if (!lbSyncDone)
                await StartAutomaticSyncAsync(poPatientId, false);
        }

        public async Task<bool> CreateAccount(cNewAccountEntity ptNewAccountEntity)
        {
            return await this.RegisterAccountAsync(ptNewAccountEntity).ConfigureAwait(false);
        }

        public async Task<bool> CreatePatient(Guid poPatientId, string ptAccountCreationPassword)
        {
            var loPatientResult = await new cPatientRepository(moStorageService).TryGetByIDUnique(poPatientId).ConfigureAwait(false);
            if (!loPatientResult.Success)
                return false;

            // The stored login defaults to null when none exists and is passed on unchanged.
            string ltLogin = await moUISettingsService.GetPatientSetting(cSettingKeys.cAccountStoreSettings.String.LOGIN, poPatientId, (string)null).ConfigureAwait(false);
            return await this.SendPatient(loPatientResult.Result, ltLogin, ptAccountCreationPassword).ConfigureAwait(false);
        }


        private async Task<bool> SendPatient(cPatient poPatient, string ptLogin, string ptPassword)
        {
            try
            {
                // Steps run in order: the cloud creates the patient, the returned online ids are
                // saved locally, and then the server's post-creation time is stored as the last
                // sync date with a null first argument. The result of that final update becomes
                // the return value.
                var loCreated = await moCloudService.CreatePatient(await GetPatientDTO(poPatient), ptLogin, ptPassword);
                poPatient.OnlineId = loCreated.OnlinePatientId;
                poPatient.OnlineUserId = loCreated.OnlineUserId;
                await moUIPatientService.UpdatePatient(poPatient);
                return await new cPatientRepository(moStorageService).UpdatePatientLastSyncDate(poPatient.Id, null, loCreated.ServerDateTimeAfterCreationUTC);
            }
            catch (cCloudServiceExecutionException loException)
            {
                await moLoggingService.LogException(this, loException);
            }
            catch (cTechnicalException loException)
            {
                await moLoggingService.LogException(this, loException);
            }

            return false;
        }

        public async Task<bool> ChangePassword(string ptNewPassword, string ptLanguage, string ptLogin, string ptPassword)
        {
            return await ChangePasswordForAccountAsync(ptNewPassword, ptLanguage, ptLogin, ptPassword);
        }

        public async Task<bool> ResetPassword(string ptLogin, string ptLanguage)
        {
            return await ResetPasswordForAccountAsync(ptLogin, ptLanguage);
        }

        public async Task<eLoginState> LoginDuringSetup(Guid poPatientIdLocal, Guid poAppProfileId, string ptLogin, string ptPassword)
        {
                // The argument order differs from this method's signature: login and password come
                // first, then the app profile id and the local patient id.
                return await LoginExistingAccountAsync(ptLogin, ptPassword, poAppProfileId, poPatientIdLocal);

        }

        public async Task<eLoginState> LoginFinishedSetup(cPatient poPatientProfile, Guid piAppProfileId, string ptLogin, string ptPassword)
        {
            // The profile's own Id serves as the local patient id.
            return await LoginExistingAccountAsync(ptLogin, ptPassword, piAppProfileId, poPatientProfile.Id);
        }

        public Task<Guid?> GetOnlinePatientId(string ptUserName, string ptPassword)
        {
            // The cloud service task is returned directly, without awaiting it here.
            return moCloudService.GetOnlinePatientId(ptUserName, ptPassword);
        }

        public async Task<bool> IsUpdateAvailable()
        {
            return await CheckAndUpdateOnlineModelAsync();
        }

        public async Task<bool> IsVersionBlocked()
        {
            return await IsVersionBlockedInCloud();
        }

        public async Task SynchronizeDistributorList()
        {
            await SyncDistributorsAsync();
        }

        /// <summary>
        /// No await occurs, so the body runs synchronously and returns an already completed task.
        /// </summary>
        public async Task CancelAndSuspend(Guid poPatientId)
        {
                // The connection-state service may be absent; in that case only the suspended flag
                // changes.
                if (moGarvoDorConnectionStateService != null)
                {
                    moGarvoDorConnectionStateService.CancelConnection = true;
                    moGarvoDorConnectionStateService.ForceConnectPump = false;
                }

                // Only the suspended flag is set under the lock; the connection-state flags are
                // written outside it.
                lock (soLock)
                {
                    mbSuspended = true;
                }
        }

        /// <summary>
        /// Reverses CancelAndSuspend: clears the cancel flag, forces the pump connection, and
        /// clears the suspended flag.
        /// </summary>
        public void ResumeAllSyncs()
        {
            if (moGarvoDorConnectionStateService != null)
            {
                moGarvoDorConnectionStateService.CancelConnection = false;
                moGarvoDorConnectionStateService.ForceConnectPump = true;
            }

            lock (soLock)
            {
                mbSuspended = false;
            }
        }

    }
}

/*
 * Runs a manual cloud sync for one patient and prepares bolus suggestions for export. The
 * single-argument StartManualSync reads the stored login and password through delegates, hands
 * them to the full overload, and turns its exceptions into result codes. The full overload checks
 * that a first sync happens on WiFi and lets only one sync run at a time through soLock and
 * sbSyncIsRunning. It creates a cancellation token source shared with the sync dialog and waits on
 * a shared semaphore before calling StartSync. Its finally block resets the running state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Common.Entities;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using cAccountStoreSettings = Valrolin.mylife.Apps.Resources.Constants.cSettingKeys.cAccountStoreSettings;
using ProfileSettings = Valrolin.mylife.Apps.Resources.Constants.cSettingKeys.ProfileSettings;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {

        #region automatic sync and storage preparation

        /// <summary>
        /// Every failure path clears AccountLoginIsDirty before logging, so a failed sync never
        /// leaves the login marked dirty.
        /// </summary>
        public async Task<eAutomaticSyncResult> StartManualSync(Guid poPatientId)
        {
            try
            {
                // The credentials are read lazily, only when StartSync calls the delegates, with
                // null as the fallback when no setting is stored.
                var result = await StartManualSync(poPatientId, async () => await moUISettingsService.GetPatientSetting(cAccountStoreSettings.String.LOGIN, poPatientId, null), async () => await moUISettingsService.GetPatientSetting(cAccountStoreSettings.String.PASSWORD, poPatientId, null));

                return result;
            }
            catch (cCloudServiceExecutionException loException)
            {
                await moUISettingsService.SetPatientSetting(ProfileSettings.Bool.AccountLoginIsDirty, poPatientId, false);
                await moLoggingService.LogException(this, loException);
                // Cloud execution errors are reported as a general sync error rather than a
                // connection problem.
                return eAutomaticSyncResult.CommonSyncError;
            }
            catch (cTechnicalException loException)
            {
                await moUISettingsService.SetPatientSetting(ProfileSettings.Bool.AccountLoginIsDirty, poPatientId, false);
                await moLoggingService.LogException(this, loException);
                // Technical exceptions are reported as NotConnected.
                return eAutomaticSyncResult.NotConnected;
            }
            catch (Exception ex)
            {
                await moUISettingsService.SetPatientSetting(ProfileSettings.Bool.AccountLoginIsDirty, poPatientId, false);
                await moLoggingService.LogException(this, ex);
                // Any other exception is rethrown after the flag reset and logging.
                throw;
            }
        }

        #endregion

        #region local storage preparation for cloud sync

        /// <summary>
        /// Prepares bolus suggestions for the export.
        /// </summary>
        /// <returns>List of <see cref="cEvent"/> which are the loading for the treeview.</returns>
        private async Task<List<cEvent>> PrepareBolusSuggestions(Guid poPatientId, List<cEvent> poEvents)
        {
            List<cEvent> loBolusSuggestionsForTreeView = new List<cEvent>();

            cBolusSuggestionMatcher bolusSuggestionMatcher = new cBolusSuggestionMatcher(moStorageService, poPatientId);
            try
            {
                // Events are sorted newest first by UTC time before they are matched.
                loBolusSuggestionsForTreeView = await bolusSuggestionMatcher.GetMatchedBolusEvents(poEvents.OrderByDescending(loEntry => loEntry.EventDateTimeUTC));
                return loBolusSuggestionsForTreeView;
            }
            finally
            {
                // Cleanup of the suggestions runs whether matching succeeds or throws.
                await bolusSuggestionMatcher.CleanUpSuggestions();
            }
        }

        #endregion

        public async Task<eAutomaticSyncResult> StartManualSync(Guid poPatientId, Func<Task<string>> poGetUsername, Func<Task<string>> poGetPassword, bool pbGetOnly = false)
        {

            // A missing setting defaults to true, so a patient with no stored value skips the WiFi
            // check.
            var lbFirstSync = await moUISettingsService.GetPatientSetting(ProfileSettings.Bool.FirstSyncCompleted, poPatientId, true);
            if (!lbFirstSync && moDeviceInformationService.getDeviceNetworkState() != eNetworkState.Wifi)
            {
                return eAutomaticSyncResult.NoWiFi;
            }

            // Start sync if there are no other running
            lock (soLock)
            {
                // The check and set of sbSyncIsRunning happen under the same lock, so of two
                // concurrent calls only one starts. The other gets SyncCurrentlyRunning without
                // touching moTokenSource.
                if (sbSyncIsRunning)
                {
                    return eAutomaticSyncResult.SyncCurrentlyRunning;
                }
                mbSuspended = false;

                // The dialog receives this same token source, so cancelling from the dialog
                // reaches the running sync.
                moTokenSource = new System.Threading.CancellationTokenSource();
                sbSyncIsRunning = true;
            }

            try
            {
                // Both the token source and the dialog token are disposed when StartSync returns
                // or throws.
                using (var lTokenSource = moTokenSource)
                using (var loDialogToken = moDialogService.CloudSynchDialog(moTokenSource))
                {
                    // Semaphore for sync 
                    await cLocks.soCloudSyncSemaphore.WaitAsync();
                    eAutomaticSyncResult loSyncResult = await StartSync(poPatientId, moTokenSource.Token, poGetUsername, poGetPassword, pbGetOnly);
                    return loSyncResult;
                }
            }
            finally
            {
                // The semaphore acquired before StartSync is released here on every exit from the
                // try block.
                cLocks.soCloudSyncSemaphore.Release();

                // Reset Sync
                lock (soLock)
                {
                    // Clearing the flag and the token source lets the next call start a new sync.
                    sbSyncIsRunning = false;
                    moTokenSource = null;
                }
            }
        }

    }
}

/*
 * Runs a per-patient data sync with the cloud service and reports how it went.
 * StartAutomaticSyncAsync checks the patient's automatic-sync setting and the network state,
 * claims a single running slot under soLock, then waits on a shared semaphore before calling
 * StartSync. StartSync records the start time, authenticates and syncs on a thread-pool task,
 * stores whether the sync succeeded, and refreshes the profile name on success. Failures are
 * logged, marked as unsuccessful and passed to DisplayeAutomationErrorHandling, which may show a
 * dialog. Credentials are read from patient settings only when the sync asks for them.
 */
using MvvmCross.Platform;
using System;
using System.Linq.Expressions;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Auth;
using Valrolin.mylife.Apps.Common.Entities;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;



namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        /// <summary>
        /// This method starts synchronization of data with the DaaS cloud service async.
        /// </summary>
        /// <param name="poPatientId">
        /// Id of the patient whose data is synchronized.
        /// </param>
        /// <param name="pbDisplayErrorMessage">
        /// True if error messages are shown to the user.
        /// </param>
        public async Task StartAutomaticSyncAsync(Guid poPatientId, bool pbDisplayErrorMessage = false)
        {
            // Starts as CommonSyncError, so if StartSync throws, the finally block still treats
            // the run as failed and can show the common error message.
            var leSyncResult = eAutomaticSyncResult.CommonSyncError;
            // The default of true means a patient with no stored value has automatic sync enabled.
            var lbAutomaticSyncEnabled = await moUISettingsService.GetPatientSetting(cSettingKeys.ProfileSettings.Bool.AutomaticSyncEnabled, poPatientId, true);
            //check if sync is allowed and user is online
            if (!lbAutomaticSyncEnabled || moDeviceInformationService.getDeviceNetworkState() == eNetworkState.None)
            {
                // Returns without raising OnAutomaticSync or changing any setting.
                return;
            }

            // The check and the flag update happen under one lock, so of two concurrent callers
            // only one starts a sync and the other returns. mbSuspended also blocks new runs here.
            lock(soLock)
            {
                //check if sync is already running or enforce sync is already stopped
                if (sbSyncIsRunning || mbSuspended)
                {
                    return;
                }


                //reset syncing state
                moTokenSource = new CancellationTokenSource();

                //set sync state
                sbSyncIsRunning = true;
            }

            // The running flag is already set before this wait, so a second call from this class
            // returns early instead of queuing. Cloud syncs that share this static semaphore run
            // one at a time.
            await Common.cLocks.soCloudSyncSemaphore.WaitAsync();
            try
            {
                // Disposes the token source when the sync ends; the field itself is cleared in the
                // finally block.
                using (this.moTokenSource)
                {
                    // Credentials are passed as delegates, so they are read from settings only
                    // when StartSync runs.
                    leSyncResult = await this.StartSync(poPatientId, this.moTokenSource.Token, () => GetUsernameAsync(poPatientId), () => GetPasswordAsync(poPatientId));
                    // Raised only when StartSync returns a result, not when it throws.
                    OnAutomaticSync?.Invoke(this, leSyncResult);
                }
            }
            catch (cCloudServiceExecutionException colEx)
            {
                // Cloud execution exceptions are logged and swallowed, without marking the last
                // sync as unsuccessful.
                await moLoggingService.LogException(this, colEx);
            }
            catch (cTechnicalException colEx)
            {
                // Technical exceptions mark the last sync as failed and are swallowed.
                await moUISettingsService.SetPatientSetting(cSettingKeys.ProfileSettings.Bool.IsLastCloudSyncSuccessful, poPatientId, false);
                await moLoggingService.LogException(this, colEx);
            }
            catch (Exception colEx)
            {
                await moUISettingsService.SetPatientSetting(cSettingKeys.ProfileSettings.Bool.IsLastCloudSyncSuccessful, poPatientId, false);
                await moLoggingService.LogException(this, colEx);
                // Any other exception is rethrown after it is marked and logged; the finally block
                // still runs first.
                throw;
            }
            finally
            {
                // After an exception the result is still CommonSyncError, so error handling runs
                // for thrown failures as well as for returned ones.
                if (leSyncResult != eAutomaticSyncResult.SuccessfullySynchronized)
                {
                    await DisplayeAutomationErrorHandling(leSyncResult, moDialogService, pbDisplayErrorMessage);
                }

                // Released in finally so that a failed sync does not block later syncs.
                Common.cLocks.soCloudSyncSemaphore.Release();
                lock (soLock)
                {
                    // Cleared so that the next run creates its own token source.
                    moTokenSource = null;
                    sbSyncIsRunning = false;
                }
            }
        }

        /// <summary>
        /// Returns null when no login is stored for the patient.
        /// </summary>
        private async Task<string> GetUsernameAsync(Guid poPatientId)
        {
            return await moUISettingsService.GetPatientSetting(cSettingKeys.cAccountStoreSettings.String.LOGIN, poPatientId, null);
        }

        /// <summary>
        /// Returns null when no password is stored for the patient.
        /// </summary>
        private async Task<string> GetPasswordAsync(Guid poPatientId)
        {
            return await moUISettingsService.GetPatientSetting(cSettingKeys.cAccountStoreSettings.String.PASSWORD, poPatientId, null);
        }

        /// <summary>
        /// Starts a background thread to sync data to the daas cloud service.
        /// </summary>
        /// <param name="poGetUsername">Function used to fetch authentication at the point in time the service requires it.</param>
        /// <param name="poGetPassword">Function used to fetch authentication at the point in time the service requires it.</param>
        /// <param name="pbGetOnly">
        /// Uses a get only sync at a post only sync. The get only sync doesn't perform tasks which are not required to perform if only data propagation requires to be done.
        /// </param>
        /// <returns>The result of the synchronization.</returns>
        public async Task<eAutomaticSyncResult> StartSync(Guid poPatientId, CancellationToken poCancellationToken, Func<Task<string>> poGetUsername, Func<Task<string>> poGetPassword, bool pbGetOnly = false)
        {
            // The start time is stored in UTC before the sync begins.
            await moUISettingsService.SetPatientSetting(cSettingKeys.ProfileSettings.eDateTime.LastAutoSyncStart, poPatientId, DateTime.UtcNow);
            // If the token is already cancelled, Task.Run throws TaskCanceledException without
            // running the lambda, so the catch below does not handle that case.
            var leSyncResult = await Task.Run(async () =>
            {
                try
                {
                    var username = await poGetUsername();

                    var password = await poGetPassword();

                    return await moCloudService.AuthenticateAndRun(username, password, ltAuthToken => StartSyncWithRetry(poPatientId, ltAuthToken, poCancellationToken, pbGetOnly));
                }
                catch(Exception ex)
                {
                    // Once cancellation is requested, any exception becomes SyncInterrupted and is
                    // logged at debug level instead of being rethrown.
                    if(poCancellationToken.IsCancellationRequested)
                    {
                        await moLoggingService.LogDebug(this, "cloud sync canceled");
                        return eAutomaticSyncResult.SyncInterrupted;
                    }
                    else
                    {
                        await moLoggingService.LogException(this, ex);
                        throw;
                    }
                }
            }, poCancellationToken);

            // Only SuccessfullySynchronized stores true; SyncInterrupted and every error result
            // store false.
            await moUISettingsService.SetPatientSetting(cSettingKeys.ProfileSettings.Bool.IsLastCloudSyncSuccessful, poPatientId, leSyncResult == eAutomaticSyncResult.SuccessfullySynchronized);
            if(leSyncResult == eAutomaticSyncResult.SuccessfullySynchronized)
            {
                await UpdateAppProfileName(poPatientId);
            }

            return leSyncResult;
        }

        /// <summary>
        /// Maps a result to a message. CorruptedEventData, NotConnected, CommonSyncError and
        /// NoOnlineId each get a message, and other failures such as SyncInterrupted get none.
        /// </summary>
        private static async Task DisplayeAutomationErrorHandling(eAutomaticSyncResult poSyncResult, iUIDialogService poDialogService, bool pbDisplayErrorMessages)
        {
            var lsMessage = "";

            if (poSyncResult == eAutomaticSyncResult.SuccessfullySynchronized)
            {
                poDialogService.ToastNotification(MylifeTranslation.Msg_AutomaticSyncSuccessfull, ToastDuration.Short);
            }
            else if (poSyncResult == eAutomaticSyncResult.CorruptedEventData && pbDisplayErrorMessages)
            {
                lsMessage = MylifeTranslation.Err_AutomaticSyncDataCorrupted;
            }
            else if (poSyncResult == eAutomaticSyncResult.NotConnected && pbDisplayErrorMessages)
            {
                lsMessage = MylifeTranslation.ERR_AutomaticSyncTimeout;
            }
            else if ((poSyncResult == eAutomaticSyncResult.CommonSyncError || poSyncResult == eAutomaticSyncResult.NoOnlineId) && pbDisplayErrorMessages)
            {
                lsMessage = MylifeTranslation.Err_AutoSyncCommonSyncError;
            }

            // A dialog is shown only when a message was chosen and the flag is set. For example,
            // NotConnected with the flag false shows nothing.
            if (!string.IsNullOrWhiteSpace(lsMessage) && pbDisplayErrorMessages)
            {
                var loSyncMessage = new cMessageDialogModel(lsMessage, MessageDialogIcon.ExclamationMark, MylifeTranslation.UI_Close, MessageButtonColor.Grey);
                await poDialogService.MessageDialogAsync(loSyncMessage);
            }
        }
    }
}

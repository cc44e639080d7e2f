/*
 * Keeps the distributor list in local storage in step with the cloud, and lets callers suspend the
 * running sync. SyncDistributorsAsync asks the repository for the newest stored edit time and
 * fetches distributors changed since then. It then applies deletions and upserts to the
 * repository. A static flag guarded by a lock turns away overlapping distributor syncs.
 * SuspendSync disconnects a Garvodor pump if the patient has one, then, under soLock, marks the
 * service suspended and cancels the shared token source.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Xamarin.Auth;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Services.UIService.Entities.Patient;
using Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Cloud.DTO;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    /// <summary>
    /// Service for everything around login and online/offline account handling with the portal.
    /// </summary>
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        // --------------------------------------------------------------------
        // fields
        // --------------------------------------------------------------------

        private static object moSyncDistributorsLock = new object();
        /// <summary>
        /// Static, so one distributor sync can run across all instances of the service; it is read
        /// and written only inside moSyncDistributorsLock.
        /// </summary>
        private static bool mbSyncDistributorsIsRunning = false;

        public enum eSyncProfileResult
        {
            Client = 0,
            Server = 1,
            None = 2,
            Cancel = 3,
            NoRights = 4,
        }

        /// <summary>
        /// This helper method makes sure that only one distributor sync runs at a time.
        /// </summary>
        private async Task SyncDistributorsAsync()
        {
            // ensure sync is not running
            lock (moSyncDistributorsLock)
            {
                // A second caller returns at once rather than waiting, so its task can complete
                // before the running sync has stored anything.
                if (mbSyncDistributorsIsRunning)
                    return;
                else
                    mbSyncDistributorsIsRunning = true;
            }

            // execute sync
            try
            {
                cDistributorRepository loDistributorRepo = new cDistributorRepository(moStorageService);

                // sync the distributors
                DateTime loModifiedSince = await loDistributorRepo.GetMaxLastEditTimeStamp();
                // Passing the newest stored edit time means only distributors changed after it are
                // fetched.
                cValrolinDistributorDTO[] loDistributors = await moCloudService.GetValrolinDistributorList(loModifiedSince);

                // A null or empty result leaves every stored distributor untouched, including the
                // initial ones.
                if (loDistributors != null && loDistributors.Any())
                {
                    // all which is not fetched must be replaced by the existing DB entries
                    await loDistributorRepo.RemoveAllInitialDistributors();

                    foreach (cValrolinDistributorDTO item in loDistributors)
                    {
                        // Entries flagged Deleted are removed by Id; all others are converted and
                        // inserted or updated.
                        if (item.Deleted)
                        {
                            await loDistributorRepo.DeleteByID(item.Id);
                        }
                        else
                        {
                            await loDistributorRepo.InsertOrUpdate(cSyncCloudDataTransporter.FromDistributorDto(item));
                        }
                    }

                }
            }
            catch (cCloudServiceExecutionException loEx)
            {
                // Only these two exception types are logged and swallowed; any other exception
                // reaches the caller after the finally block has run.
                await moLoggingService.LogException(this, loEx);
            }
            catch (cTechnicalException loEx)
            {
                await moLoggingService.LogException(this, loEx);
            }
            finally
            {
                lock (moSyncDistributorsLock)
                {
                    // Clearing the flag in finally means a failed sync does not block every later
                    // sync.
                    mbSyncDistributorsIsRunning = false;
                }
            }
        }

        /// <summary>
        /// Used to trigger sync cancellation and to disconnect from Valrolin pumps.
        /// </summary>
        public async Task SuspendSync(Guid poPatientId)
        {
            // disconnect from Valrolin pump
            cPatientType loPatientType = await moUIPatientService.GetPatientType(poPatientId);
            if (loPatientType.IsGarvodor)
            {
                // The null-conditional call skips the disconnect when no Garvodor import service
                // is set.
                moGarvodorImportService?.DisconectPump(poPatientId, true);
            }

            // disable sync
            lock (soLock)
            {
                // Suspension is recorded even when no sync is running, so it applies to whatever
                // checks mbSuspended.
                mbSuspended = true;

                // Copying the field to a local means the checks and the Cancel call act on the
                // same source.
                CancellationTokenSource loTokenSource = moTokenSource;
                if (sbSyncIsRunning && loTokenSource != null && !loTokenSource.IsCancellationRequested)
                {
                    try
                    {
                        // Cancel is only requested when a sync is running and the source has not
                        // already been cancelled.
                        loTokenSource.Cancel();
                    }
                    catch (Exception ex)
                    {
                        // A failing Cancel is logged as a warning so SuspendSync still completes
                        // normally.
                        cLogger.LogExceptionAsWarning(this, ex);
                    }
                }
            }
        }
    }
}

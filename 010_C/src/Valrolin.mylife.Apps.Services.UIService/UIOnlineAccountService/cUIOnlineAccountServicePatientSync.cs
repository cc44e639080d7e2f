/*
 * Synchronises one patient with the cloud account in a fixed order: pump settings first, then the
 * profile, then events, and finally the patient's last-sync timestamps. Local events newer than
 * the last client sync go up together with the server months, and the matched events come back
 * down. They are checksum-validated, reduced to one record per event id and written over the local
 * copies. The matched events are then run through bolus-suggestion matching. Cancellation is
 * checked between stages and surfaces as an exception from the token, while checksum failures and
 * a cancelled profile dialogue end the sync early with distinct results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.DTO._1_0;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        public async Task<eAutomaticSyncResult> AutomaticPatientSync(CancellationToken poToken, string ptAuthToken,
                                                               Guid poPatientId, bool pbGetOnly = false)
        {
            var lo_TaskResult = eAutomaticSyncResult.CommonSyncError;

            await moLoggingService.LogDebug(this, "start transaction for cloud sync");
            poToken.ThrowIfCancellationRequested();

            await this.SyncPumpSettings(loOnlinePatientId, loPatientId, ptAuthToken, false);
            poToken.ThrowIfCancellationRequested();

            // With no local patient record, the cloud profile is written locally without any
            // reconciliation.
            if (loPatientLocal == null)
            {
                var cPatientDTO = await this.moCloudService.GetPatient(loOnlinePatientId, ptAuthToken);
                await this.OverrideLocalProfile(cPatientDTO, loPatientId);
            }
            else
            {
                var lcCloudPatient = await this.GetPatientDTO(loPatientLocal);
                var lbSyncRequired = loPatientLocal.IsSyncRequired;
                poToken.ThrowIfCancellationRequested();
                var loSyncProfileResult = await this.SyncProfileDataAtLoginCheck(lcCloudPatient, loStartSync, lbSyncRequired, ptAuthToken);

                // A cancelled profile check stops the sync before any events are exchanged and
                // before the sync date is updated.
                if (loSyncProfileResult == eSyncProfileResult.Cancel)
                {
                    lo_TaskResult = eAutomaticSyncResult.SyncInterrupted;
                    return lo_TaskResult;
                }
            }

            poToken.ThrowIfCancellationRequested();

            // Before the first sync there is no stored timestamp, so a UTC-kind DateTime.MinValue
            // makes every local event of the patient count as new.
            var laoNewLocalEvents = await this.loEventRep.GetAllSinceDateByPatientId(this.loPatientId, this.loLastClientSyncTimeStamp ?? DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc));
            var loSyncedOnlineEvents = new List<cEvent>();

            // The cloud call is skipped when there is nothing to upload and no server months to
            // fetch.
            if (this.loServerMonths.Count != 0 || laoNewLocalEvents.Count != 0)
            {
                var laoMatchedEvents =
                    await moCloudService.SyncEvents(loPatientId,
                                                    loOnlinePatientId,
                                                    cSyncCloudDataTransporter.ToEventDtos(laoNewLocalEvents),
                                                               this.loServerMonths,
                                                               ptAuthToken, poToken);

                poToken.ThrowIfCancellationRequested();

                foreach (var lcLoopEventDTO in laoMatchedEvents)
                {
                    // One bad checksum aborts the whole event stage before anything is overwritten
                    // locally, although pump settings and profile are already synced by then.
                    if (!lcLoopEventDTO.IsChecksumValid())
                    {
                        lo_TaskResult = eAutomaticSyncResult.CorruptedEventData;
                        return lo_TaskResult;
                    }
                }

                // OrderBy on a bool puts false first, so live records are processed before deleted
                // ones. A deleted record is kept only when no live record has its id: a live and a
                // deleted record with the same id leave just the live one.
                var ordered = laoMatchedEvents.OrderBy(x => x.Deleted);
                var distinctEvents = new Dictionary<Guid, cEvent>();

                foreach (var single in ordered)
                {
                    if (!single.Deleted)
                    {
                        distinctEvents.Add(single.EventId, cSyncCloudDataTransporter.FromEventDto(single));
                        continue;
                    }

                    if (!distinctEvents.ContainsKey(single.EventId))
                    {
                        distinctEvents.Add(single.EventId, cSyncCloudDataTransporter.FromEventDto(single));
                    }
                }

                var laoDistinctOnlineEvents = new List<cEvent>(distinctEvents.Values);

                await this.OverrideLocalEvents(this.loPatientId, laoDistinctOnlineEvents);

                //matching of bolus suggestions
                loSyncedOnlineEvents.AddRange(await this.PrepareBolusSuggestions(poPatientId, laoDistinctOnlineEvents));
            }

            poToken.ThrowIfCancellationRequested();

            // The sync date is stored before the bolus-matched events are saved, and the server
            // time comes from the start-of-sync response.
            await this.loRep.UpdatePatientLastSyncDate(this.loPatientId, DateTime.UtcNow, this.loStartSync.ServerTime);

            foreach (var loEvent in loSyncedOnlineEvents)
            {
                await loEventRep.Update(loEvent);
            }

            lo_TaskResult = eAutomaticSyncResult.SuccessfullySynchronized;

            return lo_TaskResult;
        }
    }
}

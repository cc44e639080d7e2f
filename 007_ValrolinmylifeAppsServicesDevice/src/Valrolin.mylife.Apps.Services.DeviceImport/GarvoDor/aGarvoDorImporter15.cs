/*
 * Reads a GarvoDor 1.5's event, alarm and system memories incrementally. Each memory is read
 * newest first and stops at the sequence number saved by the previous readout in
 * cGarvodorSettings15. The resulting entries and the new high-water sequence numbers and memory
 * counts go into the import data for the next run. Events are read before basal programs and pump
 * settings because ReadBasalPrograms takes the event list, and all blocking device reads run on a
 * worker thread.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Valrolin.mylife.Apps.Services.DeviceImport.Entities;
    using Valrolin.mylife.Apps.Services.DeviceImport.Exceptions;
    using Valrolin.mylife.Apps.Services.DeviceImport.Models;
    using Valrolin.mylife.Apps.Services.Storage;

    /// <summary>
    /// Readout of a GarvoDor 1.5: event, alarm and system memories of 19-byte entries with a 4-byte sequence number,
    /// read from the newest entry back to the last one imported (cGarvodorSettings15).
    /// </summary>
    public abstract class aGarvoDorImporter15 : aGarvoDorImporter
    {
        public aGarvoDorImporter15(Guid poSelectedPatientId, iStorageService poStorageService, iGarvoDorConnectionStateService poGarvoDorConnectionStateService, Action<cDeviceImportUiActionEventArgs> poUserActionNeeded, Action<cDialogMessageEventArgs> poProcessMessageBoxRequest) : base(poSelectedPatientId, poStorageService, poGarvoDorConnectionStateService, poUserActionNeeded, poProcessMessageBoxRequest)
        {
        }

        /// <summary>
        /// The previous upload's settings decide where each memory stops. The settings of this
        /// readout receive the new sequence numbers and counts, and the previous upload is handed
        /// on through LastDeviceUpload.
        /// </summary>
        protected override async Task LoadDataAsync(cDeviceImportData poDeviceImportData, CancellationToken poCancellationToken, cMobileAppDeviceImportAPI poMobileAppDeviceImportAPI)
        {
            var loLastDeviceUpload = await GetLastDeviceUploadAsync(this.moDevice.LastDeviceImportId, moSelectedPatientId);
            var loLastSettings = loLastDeviceUpload?.GarvodorSettings as cGarvodorSettings15;
            // Settings of another type give no usable sequence numbers, so the readout behaves as
            // a first import: it reads every entry from 0 and hands on no previous upload.
            if (loLastSettings == null)
            {
                loLastDeviceUpload = null;
            }

            this.ReadEntryCounts();
            // The progress total covers every entry of the three memories plus the pump settings,
            // although reading stops early at already imported entries.
            this.InitializeProgressReport(this.AlertEntryCount + this.EventEntryCount + this.SystemEntryCount + this.PumpSettingsCount);

            // A false answer from the dialog aborts before any entry is read.
            if (await poMobileAppDeviceImportAPI.ExceededTimeUserActionDialog() == false)
            {
                throw new cTimeExceededException("Time Exceeded for the Garvodor ");
            }

            var loEntryFactory = new cGarvoDorEntryFactory(eGarvoDorVersion.GarvoDor_15);
            var loSettingsNow = (cGarvodorSettings15)poDeviceImportData.DeviceDataSet.GarvodorSettings;

            // The synchronous device reads run off the calling thread, and the cancellation token
            // is checked inside ReadEntries.
            await Task.Run(() =>
            {
                var loEvents = this.ReadEntries(loLastSettings?.LastEventSequenceNumber ?? 0, this.EventEntryCount, this.SetEventEntryIndex, this.GetEventEntry, loEntryFactory, poCancellationToken);
                this.ReadBasalPrograms(loLastDeviceUpload, loEvents, poDeviceImportData, loEntryFactory, poCancellationToken);
                this.ReadPumpSettings(poDeviceImportData);
                var loAlerts = this.ReadEntries(loLastSettings?.LastAlertSequenceNumber ?? 0, this.AlertEntryCount, this.SetAlarmEntryIndex, this.GetAlarmEntry, loEntryFactory, poCancellationToken);
                var loSystemEntries = this.ReadEntries(loLastSettings?.LastSystemSequenceNumber ?? 0, this.SystemEntryCount, this.SetSystemEntryIndex, this.GetSystemEntry, loEntryFactory, poCancellationToken);
                poDeviceImportData.LoadImportEntries(loEvents.Concat(loAlerts).Concat(loSystemEntries));

                // a running event is read again at the next readout: the last imported number is the one before the oldest running event
                loSettingsNow.LastEventSequenceNumber = loEvents.OrderBy(loEntry => loEntry.CounterOrSequenceNumber).TakeWhile(loEntry => !loEntry.Event.IsRunning)
                    .Select(loEntry => (uint?)loEntry.CounterOrSequenceNumber).LastOrDefault() ?? loLastSettings?.LastEventSequenceNumber ?? 0;
                // Alarm and system entries never stay open. The highest number read becomes the
                // new mark, and when nothing new was read the old mark is kept, or 0.
                loSettingsNow.LastAlertSequenceNumber = loAlerts.Select(loEntry => (uint?)loEntry.CounterOrSequenceNumber).Max() ?? loLastSettings?.LastAlertSequenceNumber ?? 0;
                loSettingsNow.LastSystemSequenceNumber = loSystemEntries.Select(loEntry => (uint?)loEntry.CounterOrSequenceNumber).Max() ?? loLastSettings?.LastSystemSequenceNumber ?? 0;
            });

            // The counts are stored alongside the sequence numbers for the next readout.
            loSettingsNow.LastEventCount = this.EventEntryCount;
            loSettingsNow.LastAlertCount = this.AlertEntryCount;
            loSettingsNow.LastSystemCount = this.SystemEntryCount;
            poDeviceImportData.LastDeviceUpload = loLastDeviceUpload;
        }

        /// <summary>
        /// Reads the entries of one memory from the newest back to the last imported sequence number.
        /// </summary>
        private List<cGarvoDorImportEntry> ReadEntries(uint piLastSequenceNumber, int piCount, Action<int> poSetIndex, Func<byte[]> poGetNextEntry, iGarvoDorEntryFactory poEntryFactory, CancellationToken poCancellationToken)
        {
            // The readout step is set once per memory, before the index is positioned.
            this.CurrentImportState = eDeviceReadoutStep.ReadEvents;
            var loResult = new List<cGarvoDorImportEntry>();
            // The read index is set only when the memory has entries, so an empty memory does no
            // device call.
            if (piCount > 0)
            {
                poSetIndex(0);
            }

            for (int liIndex = 0; liIndex < piCount; liIndex++)
            {
                poCancellationToken.ThrowIfCancellationRequested();

                byte[] laBuffer = poGetNextEntry();
                // The checksum is verified before any field of the buffer is interpreted.
                this.CheckCRC(laBuffer);
                uint liSequenceNumber = (uint)GetCharValueAsNumber(laBuffer, 6, 4);
                // Entries come newest first, so the first already imported number ends the loop.
                // With a last import of 120 and a newest entry of 125, entries 125 to 121 are read
                // and 120 stops the loop.
                if (liSequenceNumber <= piLastSequenceNumber)
                {
                    break;
                }

                // Bytes 0 to 5 hold year offset from 2000, month, day, hour, minute and second;
                // out-of-range values make the DateTime constructor throw.
                var ldtLocal = new DateTime(2000 + laBuffer[0], laBuffer[1], laBuffer[2], laBuffer[3], laBuffer[4], laBuffer[5], DateTimeKind.Local);
                var loEntry = (cGarvoDorImportEntry)poEntryFactory.GetEntry(ldtLocal, laBuffer[10], GetCharValueAsNumber(laBuffer, 11, 2), GetCharValueAsNumber(laBuffer, 13, 2), GetCharValueAsNumber(laBuffer, 15, 2), liSequenceNumber);
                // The factory may return no entry for a buffer. Such a buffer is skipped but still
                // counts toward progress.
                if (loEntry != null)
                {
                    loResult.Add(loEntry);
                }

                this.OnEntryReadProgressReport();
            }

            return AnalyzeGarvoDorData(loResult, eGarvoDorVersion.GarvoDor_15);
        }
    }
}

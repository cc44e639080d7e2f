/*
 * Reads the pump's event and alert logs through the base importer's entry accessors and turns each
 * record into an import entry. It skips records already taken by the previous upload, then saves
 * counter markers in the new settings so the next import can resume from them. LoadDataAsync loads
 * the last upload, reads the entry counts, sets up progress and asks the user to confirm the time
 * before any reading. A worker task then reads events, basal programs, pump settings and alerts;
 * each log goes through ReadC19Entries, which checks and parses every buffer with
 * ReadValuesFromBuffer. The system log is not read from the device here.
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

    public abstract class aGarvoDorImporter11 : aGarvoDorImporter
    {
        public aGarvoDorImporter11(Guid poSelectedPatientId, iStorageService poStorageService, iGarvoDorConnectionStateService poGarvoDorConnectionStateService, Action<cDeviceImportUiActionEventArgs> poUserActionNeeded, Action<cDialogMessageEventArgs> poProcessMessageBoxRequest)   : base(poSelectedPatientId, poStorageService, poGarvoDorConnectionStateService, poUserActionNeeded, poProcessMessageBoxRequest)
        {
        }

        /// <summary>
        /// Parses one raw log record by fixed offsets: bytes 0–5 hold year (offset from 2000),
        /// month, day, hour, minute and second; 6–7 the counter number; 8–9 the index; 10 the type;
        /// then three two-byte values at 11, 13 and 15, so the buffer needs at least 17 bytes.
        /// </summary>
        protected void ReadValuesFromBuffer(byte[]  paBuffer, out DateTime  poDateTimeLocal, out int  piEntryType, out int  piEntryValue1, out int  piEntryValue2, out int  piEntryValue3, out ushort  piEventCounterNumber, out ushort  piEventIndex)
        {
            int lYear = 2000 + (paBuffer[0] & 0xFF);
            int lMonth = paBuffer[1] & 0xFF;
            int lDay = paBuffer[2] & 0xFF;
            int lHour = paBuffer[3] & 0xFF;
            int lMinute = paBuffer[4] & 0xFF;
            int lSecond = paBuffer[5] & 0xFF;
            piEventCounterNumber = (ushort)GetCharValueAsNumber(paBuffer, 6, 2);
            piEventIndex = (ushort)GetCharValueAsNumber(paBuffer, 8, 2);
            piEntryType = GetCharValueAsNumber(paBuffer, 10, 1);
            piEntryValue1 = GetCharValueAsNumber(paBuffer, 11, 2);
            piEntryValue2 = GetCharValueAsNumber(paBuffer, 13, 2);
            piEntryValue3 = GetCharValueAsNumber(paBuffer, 15, 2);
            // The DateTime constructor throws ArgumentOutOfRangeException for an impossible date,
            // such as month 0, so one bad record aborts the whole read.
            poDateTimeLocal = new DateTime(lYear, lMonth, lDay, lHour, lMinute, lSecond, DateTimeKind.Local);
        }

        protected override async Task LoadDataAsync(cDeviceImportData poDeviceImportData, CancellationToken poCancellationToken, cMobileAppDeviceImportAPI poMobileAppDeviceImportAPI)
        {
            var loLastDeviceUpload = await GetLastDeviceUploadAsync(this.moDevice.LastDeviceImportId, moSelectedPatientId);
           
            this.ReadEntryCounts();

            var loDefaulta = new Services.Common.Entities.BasalProgram.cBasalProgram
            {
                BasalProgramName = "A",
            };

            var loDefaultb = new Services.Common.Entities.BasalProgram.cBasalProgram
            {
                BasalProgramName = "B",
            };

            var loEntryFactory = new cGarvoDorEntryFactory(eGarvoDorVersion.GarvoDor_10);
            var liEventEntriesAlreadyImported = 0;
            var liAlarmEntriesAlreadyImported = 0;
            ushort liLastEventCounterNumber = 0;
            ushort liLastAlertCounterNumber = 0;
            // Resume data is used only when the previous upload holds version-11 settings;
            // otherwise that upload is dropped, so both counters start at 0 and basal reading gets
            // no previous upload.
            if (loLastDeviceUpload?.GarvodorSettings is cGarvodorSettings11 loGarvodorSettings)
            {
                liAlarmEntriesAlreadyImported = loGarvodorSettings.LastAlertCount;
                liEventEntriesAlreadyImported = loGarvodorSettings.LastEventCount;
                liLastEventCounterNumber = loGarvodorSettings.LastEventCounterNumber;
                liLastAlertCounterNumber = loGarvodorSettings.LastAlertCounterNumber;
            }
            else
            {
                loLastDeviceUpload = null;
            }

            // We don't have a good measure for the final item count with the Garvodor as all events will change over again
            this.InitializeProgressReport(this.BasalEntryCount + this.AlertEntryCount - liAlarmEntriesAlreadyImported + this.EventEntryCount - liEventEntriesAlreadyImported + this.PumpSettingsCount);

            var timeDialog = await poMobileAppDeviceImportAPI.ExceededTimeUserActionDialog();

            // A declined dialog aborts the import before anything is read from the device.
            if (timeDialog == false)
            {
                throw new cTimeExceededException("Time Exceeded for the Garvodor ");
            }

            ushort? liHighestFinishedEventCounterNumber = null;
            ushort? liHighestAlertCounterNumber = null;

            // Device reads run off the calling thread; the two nullable counters are captured by
            // this lambda and read only after the await.
            await Task.Run(
                () =>
                    {
                        var lDataList = new List<cDeviceImportEntry>();
                        List<cGarvoDorImportEntry> loCurrentEventEntryList = null;
                        if (this.EventEntryCount > 0)
                        {
                            // The reader is rewound to the first event record before
                            // ReadC19Entries pulls them one by one through GetEventEntry.
                            this.SetEventEntryIndex(0);
                            loCurrentEventEntryList = this.ReadC19Entries(liLastEventCounterNumber, this.EventEntryCount, this.GetEventEntry, loEntryFactory, poCancellationToken);
                            // Walks from the list end toward the front and keeps the counter of
                            // each finished event, stopping at the first running one, e.g.
                            // counters 12, 11, 10 (running), 9, 8 give 9. A running last item
                            // leaves the value null.
                            foreach (var loItem in loCurrentEventEntryList.Reverse<cGarvoDorImportEntry>())
                            {
                                if (loItem.Event.IsRunning)
                                {
                                    break;
                                }

                                liHighestFinishedEventCounterNumber = (ushort) loItem.CounterOrSequenceNumber;
                            }

                            lDataList.AddRange(loCurrentEventEntryList);
                        }

                        // Receives a null event list when the device reports no events.
                        this.ReadBasalPrograms(loLastDeviceUpload, loCurrentEventEntryList, poDeviceImportData, loEntryFactory, poCancellationToken);
                        this.ReadPumpSettings(poDeviceImportData);

                        if (this.AlertEntryCount > 0)
                        {
                            this.SetAlarmEntryIndex(0);
                            var loCurrentAlertEntryList = this.ReadC19Entries(liLastAlertCounterNumber , this.AlertEntryCount, this.GetAlarmEntry, loEntryFactory, poCancellationToken);
                           // The counter of the first alert becomes the new alert marker; an empty
                           // list leaves it null.
                           var first =  loCurrentAlertEntryList.FirstOrDefault() as cGarvoDorImportEntry;

                           liHighestAlertCounterNumber = (ushort?) first?.CounterOrSequenceNumber;
                            lDataList.AddRange(loCurrentAlertEntryList);
                        }

                        poDeviceImportData.LoadImportEntries(lDataList);

                        this.ReadPumpSettings(poDeviceImportData);
                    }
                );

            // This cast throws InvalidCastException if the dataset's settings are not version 11.
            cGarvodorSettings11 loGarvodorSettingsNow = (cGarvodorSettings11)poDeviceImportData.DeviceDataSet.GarvodorSettings;

            // When no new finished event was found, the previous marker is carried over so the
            // next import does not start again from 0.
            if (liHighestFinishedEventCounterNumber != null) 
            {
                loGarvodorSettingsNow.LastEventCounterNumber = liHighestFinishedEventCounterNumber.Value;
            }
            else if (loLastDeviceUpload?.GarvodorSettings is cGarvodorSettings11 loGarvodorSettings11)
            {
                loGarvodorSettingsNow.LastEventCounterNumber = loGarvodorSettings11.LastEventCounterNumber;
            }

            if (liHighestAlertCounterNumber != null)
            {
                loGarvodorSettingsNow.LastAlertCounterNumber = liHighestAlertCounterNumber.Value;
            }
            else if (loLastDeviceUpload?.GarvodorSettings is cGarvodorSettings11 loGarvodorSettings1)
            {
                loGarvodorSettingsNow.LastAlertCounterNumber = loGarvodorSettings1.LastAlertCounterNumber;
            }

            // Saved so the next import can subtract them in the progress total.
            loGarvodorSettingsNow.LastEventCount = this.EventEntryCount;
            loGarvodorSettingsNow.LastAlertCount = this.AlertEntryCount;

            poDeviceImportData.LastDeviceUpload = loLastDeviceUpload;
        }

        /// <summary>
        /// Reads up to piCount records and stops early at already imported ones. Once any counter
        /// reaches piLastCounterNumber or more, the flag stays false and the next counter at or
        /// below it ends the read. With last counter 50, records 52, 51, 50 keep 52 and 51; records
        /// 3, 2, 60, 50 keep 3, 2 and 60. Kept entries go through AnalyzeGarvoDorData before
        /// return.
        /// </summary>
        protected List<cGarvoDorImportEntry> ReadC19Entries(ushort piLastCounterNumber, int piCount, Func<byte[]> poGetNextEntry, iGarvoDorEntryFactory poEntryFactory, CancellationToken poCancellationToken) 
        {
            this.CurrentImportState = eDeviceReadoutStep.ReadEvents;

            var liEventCounterNumberInTheLog = true;
            var loResult = new List<cGarvoDorImportEntry>();

            for (ushort i = 0; i < piCount; i++)
            {
                
                poCancellationToken.ThrowIfCancellationRequested();

                var lBuffer = poGetNextEntry();
                // The CRC check runs on each raw buffer before it is parsed.
                this.CheckCRC(lBuffer);

                DateTime dateTimeLocal;
                int entryType;
                int entryValue1;
                int entryValue2;
                int entryValue3;
                ushort liEventCounterNumber;
                ushort eventIndex;
                this.ReadValuesFromBuffer(lBuffer, out dateTimeLocal, out entryType, out entryValue1, out entryValue2, out entryValue3, out liEventCounterNumber, out eventIndex);
                liEventCounterNumberInTheLog &= liEventCounterNumber < piLastCounterNumber;
                if (!liEventCounterNumberInTheLog && liEventCounterNumber <= piLastCounterNumber)
                {
                    break;
                }

                cDeviceImportEntry loEntry = poEntryFactory.GetEntry(dateTimeLocal, entryType, entryValue1, entryValue2, entryValue3, liEventCounterNumber);
                // Records the factory turns into null are dropped, but progress is still reported
                // for them.
                if (loEntry != null)
                {
                    loResult.Add((cGarvoDorImportEntry)loEntry);
                }

                this.OnEntryReadProgressReport();
            }

            return AnalyzeGarvoDorData(loResult, eGarvoDorVersion.GarvoDor_10);
        }

        protected override byte[] GetSystemEntryCount()
        {
            // Returns a fixed buffer instead of asking the device for a system entry count.
            return new byte[8] {0, 0, 0, 0, 0xff, 0xff, 0xff, 0xff};
        }

        protected override byte[] GetSystemEntry()
        {
            return null;
        }

        protected override void SetSystemEntryIndex(int piEventNo)
        {
        }
    }
}

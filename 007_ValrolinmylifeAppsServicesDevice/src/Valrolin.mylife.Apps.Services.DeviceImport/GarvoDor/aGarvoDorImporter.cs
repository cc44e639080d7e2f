/*
 * Reads a GarvoDor pump's settings, entry counts, basal programs, clock and master firmware
 * version, and turns the raw bytes into import data. Concrete subclasses supply the byte-level
 * transport through the abstract Get and Set methods, while this class decodes what they return.
 * Multi-byte values are read low byte first by GetCharValueAsNumber. Counters arrive as a value
 * followed by its bit-inverted copy, and a setting is read by selecting its id with SetSettingId
 * and then fetching it. ExecuteReadDataFromDeviceAsync checks the version before the subclass's
 * LoadDataAsync runs, and AnalyzeGarvoDorData afterwards flags imported entries that must not feed
 * insulin-on-board.
 */
using NodaTime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.Services.DeviceImport.Entities;
using Valrolin.mylife.Apps.Services.DeviceImport.Exceptions;
using Valrolin.mylife.Apps.Services.DeviceImport.Helper;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using cDeviceUpload = Valrolin.mylife.Apps.Services.DeviceImport.Entities.cDeviceUpload;
using cBasalProgram = Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram.cBasalProgram;

namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor
{
    /// <summary>
    /// Abstract base class: the subclass decides how bytes reach the pump, and the decoding,
    /// validation and basal-program assembly shared by all subclasses live here.
    /// </summary>
    public abstract class aGarvoDorImporter : cDeviceImporter
    {
        /// <summary>
        /// Setting ids passed to GetSettingValue(int) by ReadPumpSettings, one read each.
        /// </summary>
        protected const int BASAL_PROFILE_SELECTION = 1;
        protected const int BOLUS_INC_STEP_SELECTION = 3;
        protected const int REMAINING_LIFETIME = 5;
        /// <summary>
        /// Program A occupies setting ids 14 to 37 inclusive, which is 24 entries. ReadBasalProgram
        /// uses the id minus 14 as the hour, so id 14 is 00:00 and id 37 is 23:00.
        /// </summary>
        protected const int BASAL_PROGRAM_1_LOWER = 14;
        protected const int BASAL_PROGRAM_1_UPPER = 37;

        /// <summary>
        /// Program B uses the same layout at ids 38 to 61, so id 38 is 00:00 and id 61 is 23:00.
        /// </summary>
        protected const int BASAL_PROGRAM_2_LOWER = 38;
        protected const int BASAL_PROGRAM_2_UPPER = 61;


        /// <summary>
        /// ReadPumpSettings maps the raw basal-profile setting to these names: raw 3 gives "A", raw
        /// 10 gives "B", and any other value leaves the name empty.
        /// </summary>
        protected const string BASAL_PROGRAM_A = "A";
        protected const int BASAL_PROGRAM_A_VALUE = 3;
        protected const string BASAL_PROGRAM_B = "B";
        protected const int BASAL_PROGRAM_B_VALUE = 10;

        protected readonly string mtSerialNumberToConnectTo;

        /// <summary>
        /// Loaded once in the constructor and returned unchanged by GetDeviceType.
        /// </summary>
        private readonly Valrolin.mylife.Apps.Services.Storage.ORM.cDeviceType moGarvoDorDeviceType;

        /// <summary>
        /// Runs only after CheckVersions has passed, because ExecuteReadDataFromDeviceAsync calls
        /// the two in that order.
        /// </summary>
        protected abstract Task LoadDataAsync(cDeviceImportData poDeviceImportData, CancellationToken poCancellationToken,
            cMobileAppDeviceImportAPI poMobileAppDeviceImportAPI);

        protected abstract byte[] GetSystemDate();
        protected abstract byte[] GetSystemTime();

        /// <summary>
        /// Each count getter must return at least 8 bytes, because ReadEntryCounts validates them
        /// with GetValueFromeGLB_SAFE_VAR.
        /// </summary>
        protected abstract byte[] GetAlarmEntryCount();
        protected abstract byte[] GetAlarmEntry();
        protected abstract void SetAlarmEntryIndex(int piEventNo);

        protected abstract byte[] GetEventEntryCount();
        protected abstract byte[] GetEventEntry();
        protected abstract void SetEventEntryIndex(int piEventNo);

        protected abstract byte[] GetSystemEntryCount();
        protected abstract byte[] GetSystemEntry();
        protected abstract void SetSystemEntryIndex(int piEventNo);

        /// <summary>
        /// A setting is read in two steps: first select the id here, then call the parameterless
        /// GetSettingValue. GetSettingValue(int) wraps both steps.
        /// </summary>
        protected abstract void SetSettingId(int piIndex);
        protected abstract byte[] GetSettingValue();

        protected abstract byte[] GetMasterSoftwareVersion();

        protected abstract byte[] GetSupervisorSoftwareVersion();
        protected abstract void ShowErrorDialog(string ptContent);

        public aGarvoDorImporter(Guid poSelectedPatientId, iStorageService poStorageService,
            iGarvoDorConnectionStateService poGarvoDorConnectionStateService,
            Action<cDeviceImportUiActionEventArgs> poUserActionNeeded,
            Action<cDialogMessageEventArgs> poProcessMessageBoxRequest)
            : base(poSelectedPatientId, poStorageService, poGarvoDorConnectionStateService, poUserActionNeeded, poProcessMessageBoxRequest)
        {
            // Blocks synchronously on the repository lookup of device type id 1, the same id
            // DeviceTypeId returns, so the constructor waits for storage. ConfigureAwait(false)
            // keeps the continuation off the caller's synchronization context while blocking.
            this.moGarvoDorDeviceType = new cDeviceTypeRepository(this.moStorageService).GetByID(1)
                .ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public override cDeviceImportDataProcessor DeviceImportDataProcessor
        {
            get
            {
                // A new processor instance is created on every get.
                return new cGarvoDorDataProcessor();
            }
        }

        protected override int DeviceTypeId
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Filled by ReadEntryCounts.
        /// </summary>
        protected int AlertEntryCount { get; set; }
        protected int BasalEntryCount { get; set; }

        protected int EventEntryCount { get; set; }
        protected int PumpSettingsCount { get; set; }
        protected int SystemEntryCount { get; set; }

        protected override Storage.ORM.cDeviceType GetDeviceType()
        {
            return this.moGarvoDorDeviceType;
        }

        protected override string DeviceSerialNumber { get; set; }
        protected override string DeviceVersion { get; set; }

        protected override void BeforeImport(iDeviceImportStateNotifier poDeviceImportStateNotifier)
        {
            // Only the reported import state is set here; no device access happens in this step.
            poDeviceImportStateNotifier.CurrentImportState = eImportState.InitializeReadingData;
        }

        protected async Task ExecuteReadDataFromDeviceAsync(cDeviceImportData poResultDataSet,
            CancellationToken poCancellationToken,
            cMobileAppDeviceImportAPI poMobileAppDeviceImportAPI)
        {
            // An Unknown master version throws cDeviceReadException before LoadDataAsync touches
            // any data.
            this.CheckVersions();
            await this.LoadDataAsync(poResultDataSet, poCancellationToken, poMobileAppDeviceImportAPI);
        }

        /// <summary>
        /// Gets the device date time.
        /// </summary>
        protected DateTime GetDeviceDateTime()
        {
            // Date layout: bytes 0 and 1 hold the year, low byte first; byte 2 holds the month and
            // byte 3 the day.
            byte[] loCharResult = this.GetSystemDate();
            int loYear = GetCharValueAsNumber(loCharResult, 2);
            int loMonth = GetCharValueAsNumber(loCharResult, 2, 1);
            int loDay = GetCharValueAsNumber(loCharResult, 3, 1);

            byte[] loTimeResult = this.GetSystemTime();
            // Time layout is one byte each: hour at offset 0, minute at offset 1, second at offset
            // 2.
            int loHour = GetCharValueAsNumber(loTimeResult, 1);
            int loMinute = GetCharValueAsNumber(loTimeResult, 1, 1);
            int loSecond = GetCharValueAsNumber(loTimeResult, 2, 1);

            // The result is device-local time. An out-of-range byte, such as month 0, makes the
            // DateTime constructor throw ArgumentOutOfRangeException.
            return new DateTime(loYear, loMonth, loDay, loHour, loMinute, loSecond, DateTimeKind.Local);
        }

        protected void CheckVersions()
        {
            Tuple<string, eGarvoDorVersion> masterVersion =
                cDeviceImportHelper.ConvertMasterSoftwareVersion(this.GetMasterSoftwareVersion());

            // Only Unknown is rejected; every other version recognized by the helper passes.
            switch (masterVersion.Item2)
            {
                case eGarvoDorVersion.Unknown:
                    throw new cDeviceReadException(string.Format(MylifeTranslation.Err_GarvodorImport_MasterSoftwareVersionNotSupported,
                        masterVersion.Item1));
            }
        }

        protected byte[] GetSettingValue(int piIndex)
        {
            // The selection must come first, because the parameterless read returns whichever id
            // was last selected.
            this.SetSettingId(piIndex);
            byte[] loAnswerValue = this.GetSettingValue();

            return loAnswerValue;
        }

        protected void ReadPumpSettings(cDeviceImportData poDeviceImportData)
        {
            // Read Basal Profile
            int loBasalProfileEntryValue = GetCharValueAsNumber(this.GetSettingValue(BASAL_PROFILE_SELECTION), 4);
            // Stays empty when the raw value is neither BASAL_PROGRAM_A_VALUE nor
            // BASAL_PROGRAM_B_VALUE.
            var loBasalProfileName = "";
            switch (loBasalProfileEntryValue)
            {
                case BASAL_PROGRAM_A_VALUE:
                    loBasalProfileName = BASAL_PROGRAM_A;
                    break;

                case BASAL_PROGRAM_B_VALUE:
                    loBasalProfileName = BASAL_PROGRAM_B;
                    break;
            }
            poDeviceImportData.DeviceDataSet.ActiveBasalProgramName = loBasalProfileName;
            // One progress report per setting read, three in all, which matches the fixed
            // PumpSettingsCount of 3.
            this.OnEntryReadProgressReport();
            // Bolus inc step
            int lBolusIncStep = GetCharValueAsNumber(this.GetSettingValue(BOLUS_INC_STEP_SELECTION), 4);

            // The raw value counts hundredths, so raw 10 becomes 0.10 and raw 25 becomes 0.25. The
            // decimal cast keeps the fraction that integer division would drop.
            poDeviceImportData.DeviceDataSet.GarvodorSettings.BolusIncStep = (decimal)lBolusIncStep / 100;
            this.OnEntryReadProgressReport();
            // remaining lifetime
            int llifetime = GetCharValueAsNumber(this.GetSettingValue(REMAINING_LIFETIME), 4);

            // Stored as read, with no scaling.
            poDeviceImportData.DeviceDataSet.GarvodorSettings.RemainingLifetime = llifetime;
            this.OnEntryReadProgressReport();
        }

        protected void ReadEntryCounts()
        {
            // Basal entries are not counted here. The settings count is fixed at 3 to match the
            // three reads in ReadPumpSettings.
            this.BasalEntryCount = 0;
            this.PumpSettingsCount = 3;
            // Each count goes through the inverted-copy check, so a corrupted counter throws
            // cDeviceReadException instead of producing a wrong count.
            this.AlertEntryCount = GetValueFromeGLB_SAFE_VAR(this.GetAlarmEntryCount());
            this.EventEntryCount = GetValueFromeGLB_SAFE_VAR(this.GetEventEntryCount());
            this.SystemEntryCount = GetValueFromeGLB_SAFE_VAR(this.GetSystemEntryCount());
        }

        protected void ReadBasalProgram(cDeviceUpload poLastDeviceUpload, IEnumerable<cGarvoDorImportEntry> poImportedEvents,
            cDeviceImportData poDeviceImportData,
            cGarvoDorEntryFactory poEntryFactory,
            string ptProgramName,
            cGarvoDorImportEntry.eGarvoDorEventType peGarvoDorEventType,
            int piInclusiveLowerRange, int piInclusiveUpperRange,
            CancellationToken poCancellationToken)
        {
            // Progress is reported as the basal step for both programs.
            this.CurrentImportState = eDeviceReadoutStep.ReadBasalProgram;

            // The device readout algorithm is:
            //   Read all configured basal programs for every device upload and update every basal program entry that was changed.
            //   Other entries are taken from the last time the device had been read out.
            // This way a complete basal program can be assembled if not all entries have been changed.
            // If no upload for a specific device and basal program is available yet, then all changes of the basal program
            // are applied to the factory default.
            cBasalProgram loBasalProgram = poLastDeviceUpload?.BasalPrograms?.FirstOrDefault(
                loProgram => loProgram.BasalProgramName == ptProgramName);

            // only replace basal program if a basal profile change event for the desired basal profile exists
            // or if no earlier upload holds the program (e.g. after a connection break)
            if (loBasalProgram == null || poImportedEvents != null &&
                poImportedEvents.Any(loEvent =>
                    loEvent.GarvoDorEventType == peGarvoDorEventType))
            {
                // The program is rebuilt from scratch: every entry in the range is read again,
                // rather than only the changed ones.
                loBasalProgram = new cBasalProgram
                {
                    BasalProgramName = ptProgramName,
                };

                // Both ranges are inclusive, so 14 to 37 gives 24 iterations. The range must span
                // at most 24 ids, because the hour is derived from the offset.
                for (int liEntryNumber = piInclusiveLowerRange; liEntryNumber <= piInclusiveUpperRange; liEntryNumber++)
                {
                    if (poCancellationToken.IsCancellationRequested)
                    {
                        // Cancellation only stops the loop, so a partly filled program is still
                        // added below.
                        break;
                    }

                    // The offset from the lower bound becomes the hour: id 20 in range 14 to 37
                    // gives 06:00. An offset of 24 or more would make LocalTime throw.
                    LocalTime loLocalTime = LocalTime.FromHourMinuteSecondTick(liEntryNumber - piInclusiveLowerRange, 0, 0, 0);
                    // Each entry is a 4-byte setting value, passed to the factory unchanged.
                    int lApuValueInCentiUnit = GetCharValueAsNumber(this.GetSettingValue(liEntryNumber), 4);
                    cBasalProgramEntry loBasalProgramEntry = poEntryFactory.GetBasalProgramEntry(loLocalTime, lApuValueInCentiUnit);

                    loBasalProgram.AddBasalProgramEntry(loBasalProgramEntry);
                    this.OnEntryReadProgressReport();
                }
            }

            // Either the program reused from the last upload or the one just read is appended, so
            // each call adds exactly one program.
            poDeviceImportData.DeviceDataSet.BasalPrograms.Add(loBasalProgram);
        }

        protected void ReadBasalPrograms(cDeviceUpload poLastDeviceUpload, IEnumerable<cGarvoDorImportEntry> poImportedEvents,
            cDeviceImportData poDeviceImportData,
            cGarvoDorEntryFactory poEntryFactory,
            CancellationToken poCancellationToken)
        {
            // Program A is read before B, so BasalPrograms receives them in that order. The
            // literals match the names ReadPumpSettings assigns as the active program.
            this.ReadBasalProgram(poLastDeviceUpload, poImportedEvents, poDeviceImportData, poEntryFactory,
                "A",
                cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_A_CHANGED,
                BASAL_PROGRAM_1_LOWER, BASAL_PROGRAM_1_UPPER, poCancellationToken);

            this.ReadBasalProgram(poLastDeviceUpload, poImportedEvents, poDeviceImportData, poEntryFactory,
                "B",
                cGarvoDorImportEntry.eGarvoDorEventType.BASAL_PROFILE_B_CHANGED,
                BASAL_PROGRAM_2_LOWER, BASAL_PROGRAM_2_UPPER, poCancellationToken);
        }

        protected void CheckCRC(byte[] paBuffer)
        {
            // The pump's CRC is the 2 bytes at offsets 17 and 18, read low byte first. The buffer
            // therefore needs at least 19 bytes.
            int lPumpCRC = GetCharValueAsNumber(paBuffer, 17 /*CRC is 2 bytes*/, 2 /*ReverseOrder*/);
            // Bytes 0 to 15 are fed as four 4-byte groups, each with its byte order reversed,
            // followed by three zeros and byte 16, giving a 20-byte input. Only the low 16 bits of
            // the CRC-32 are compared.
            uint lComputedCRC = cCRC32_GarvodorImport.ComputeChecksum(new byte[]
            {
                paBuffer[3], paBuffer[2], paBuffer[1], paBuffer[0],
                paBuffer[7], paBuffer[6], paBuffer[5], paBuffer[4],
                paBuffer[11], paBuffer[10], paBuffer[9], paBuffer[8],
                paBuffer[15], paBuffer[14], paBuffer[13], paBuffer[12],
                0, 0, 0, paBuffer[16]
            }) & 0xFFFF; // CRC is just 2 bytes

            // Any mismatch aborts the read with cDeviceReadException.
            if (lComputedCRC != lPumpCRC)
            {
                throw new cDeviceReadException(MylifeTranslation.Err_GarvodorImport_CRC32Failed);
            }
        }

        /// <summary>
        /// Send dummy HID messages, so pump display stays active while data is read
        /// </summary>
        protected async Task KeepAlive(CancellationToken poToken)
        {
            // Polls the device about every 100 ms until the token is cancelled, so the caller must
            // cancel it or the task never completes. Task.Delay is not given the token, so
            // stopping can lag by up to one delay.
            while (!poToken.IsCancellationRequested)
            {
                this.GetSystemDate();
                await Task.Delay(100);
            }
        }

        /// <summary>
        /// Checks the imported entries for running boluses and time or date changes.
        /// </summary>
        protected List<cGarvoDorImportEntry> AnalyzeGarvoDorData(List<cGarvoDorImportEntry> poImportEntryList, eGarvoDorVersion peGarvoDorVersion)
        {
            // Get connection state
            System.Tuple<eConnectionState, Guid> toConnection = this.moGarvoDorConnectionStateService.GetConnectionState();
            // In the ConnectedBetween5MinAnd24h state every entry is marked NotForIoB and skipped,
            // so neither the running-bolus check nor the time-change check runs.
            bool blRead = true;
            if (toConnection.Item1 == eConnectionState.ConnectedBetween5MinAnd24h)
            {
                blRead = false;
            }

            foreach (cGarvoDorImportEntry item in poImportEntryList)
            {
                // After a large clock change sets blRead to false, every later entry in the list
                // is marked NotForIoB as well; entries before it are left as they are.
                if (!blRead)
                {
                    item.NotForIoB = true;
                    continue;
                }
                bool blRunBolusCondition = item.Event.EventTypeId == cManufacturerEventTypeId.BOLUS && item.Event.IsRunning;
                eGarvoDorVersion leVersion = peGarvoDorVersion;
                // A running bolus is accepted only on GarvoDor_15. Any other version throws
                // cRunBolusPumpVersionException and aborts the whole analysis.
                if (blRunBolusCondition && leVersion != eGarvoDorVersion.GarvoDor_15)
                {
                    throw new cRunBolusPumpVersionException("Event running fast bolus AND Pump Version <1.5");
                }

                switch (item.Event.EventTypeId)
                {
                    // time or date has been changed
                    case cManufacturerEventTypeId.CHANGED_TIME:
                    case cManufacturerEventTypeId.CHANGED_DATE:
                        TimeSpan ldtDif = this.CalculateTimeDifference(item);

                        // Shifts under 10 minutes in either direction are ignored. For example, an
                        // entry logged at 08:00 that sets the clock to 08:15 gives 15 minutes and
                        // triggers; a new time of 08:05 does not.
                        if (ldtDif >= TimeSpan.FromMinutes(10))
                        {
                            // Time comparison
                            DateTime newTime = this.GetNewTime(item);
                            // The shift is measured from the current system time, not from the
                            // event time. Only the last large change in the list remains in
                            // TimespanForTimeChangedEventDialog.
                            TimeSpan moTimeShift = DateTime.Now - newTime;

                            TimespanForTimeChangedEventDialog = moTimeShift;
                            blRead = false;
                        }

                        break;
                }


            }

            // Returns the same list instance, with entries modified in place.
            return poImportEntryList;
        }

        // Calculates time difference
        private TimeSpan CalculateTimeDifference(cGarvoDorImportEntry poImportEntry)
        {
            // Duration() makes the difference non-negative, so moving the clock back counts the
            // same as moving it forward.
            return (this.GetNewTime(poImportEntry) - poImportEntry.EventDateTimeLocal).Duration();
        }

        // Returns time for comparison
        private DateTime GetNewTime(cGarvoDorImportEntry poImportEntry)
        {
            DateTime newTime;

            DateTime old = poImportEntry.EventDateTimeLocal;
            // The cast expects the event to be a cEventJSONCodec of the matching payload type; any
            // other runtime type throws InvalidCastException.
            if (poImportEntry.Event.EventTypeId == cManufacturerEventTypeId.CHANGED_TIME)
            {
               cTimeChanged moTimeChanged = ((cEventJSONCodec<cTimeChanged>) poImportEntry.Event).Value;
                // A time change keeps the entry's date and takes the new hour, minute and second,
                // with milliseconds set to zero.
                newTime = new DateTime(old.Year, old.Month, old.Day, moTimeChanged.Hour, moTimeChanged.Minute, moTimeChanged.Second);
            }
            else if (poImportEntry.Event.EventTypeId == cManufacturerEventTypeId.CHANGED_DATE)
            {
                cDateChanged moDateChanged = ((cEventJSONCodec<cDateChanged>) poImportEntry.Event).Value;
                // A date change keeps the entry's time of day, including milliseconds, and takes
                // the new year, month and day.
                newTime = new DateTime(moDateChanged.Year, moDateChanged.Month, moDateChanged.Day, old.Hour, old.Minute, old.Second, old.Millisecond);
            }
            else
            {
                // Any other event type yields the entry's own time, so CalculateTimeDifference
                // returns zero for it.
                newTime = old;
            }

            return newTime;
        }

        /// <summary>
        /// Byte i+4 must be the bitwise complement of byte i, for i from 0 to 3. For example, value
        /// bytes 05 00 00 00 need FA FF FF FF after them, and the call then returns 5.
        /// </summary>
        protected static int GetValueFromeGLB_SAFE_VAR(byte[] paBuffer)
        {
            // check data integrity
            if ((~paBuffer[7] & 0xFF) != (paBuffer[3] & 0xFF) || // bit inverted value
               (~paBuffer[6] & 0xFF) != (paBuffer[2] & 0xFF) ||
               (~paBuffer[5] & 0xFF) != (paBuffer[1] & 0xFF) ||
               (~paBuffer[4] & 0xFF) != (paBuffer[0] & 0xFF)
               )
            {
                throw new cDeviceReadException("Invalid GLB_SAFE_VAR byte array:" + paBuffer);
            }
            else
            {
                // Only bytes 0 to 3 are decoded, low byte first; the complement bytes served
                // solely as the check.
                return GetCharValueAsNumber(paBuffer, 4); // we checked that it is bit inverted, return just one value
            }
        }

        /// <summary>
        /// Converts a byte array sent from the GarvoDor into its resulting decimal value.
        /// </summary>
        public static int GetCharValueAsNumber(byte[] paBuffer, int piLength)
        {
            // Reads from offset 0.
            return GetCharValueAsNumber(paBuffer, 0, piLength);
        }

        public static int GetCharValueAsNumber(byte[] paBuffer, int piStart, int piLength)
        {
            int liReturnValue = 0;
            // The loop walks from the last byte down, shifting left 8 bits each time, so byte
            // piStart ends up least significant. For example, bytes 0x10, 0x02 with length 2 give
            // 0x0210, which is 528. A length of 0 returns 0.
            for (int liIndex = piLength - 1; liIndex > -1; liIndex--)
            {
                liReturnValue <<= 8;
                liReturnValue |= (paBuffer[liIndex + piStart] & 0xFF);
            }

            return liReturnValue;
        }

    }
}

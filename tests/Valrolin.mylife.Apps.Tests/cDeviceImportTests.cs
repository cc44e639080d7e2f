using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;
using NodaTime;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.DeviceImport.Entities;
using Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor;
using Valrolin.mylife.Apps.Services.DeviceImport.Helper;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.Storage.Services;
using Valrolin.mylife.Apps.UI.Core.Services;
using Xunit;
using cBasalProgram = Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram.cBasalProgram;
using eType = Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.cGarvoDorImportEntry.eGarvoDorEventType;

namespace Valrolin.mylife.Apps.Tests
{
    [Collection("Mvx")] // the tests that use the Mvx container run one after the other
    public class cDeviceImportTests
    {
        // a GarvoDor 1.0 pump read as the Android importer of 001_UI reads it over Bluetooth: it answers with the pump's bytes
        class cPump : aGarvoDorImporter11
        {
            public DateTime Clock = DateTime.Now;
            public List<byte[]> Events = new List<byte[]>(), Alarms = new List<byte[]>();
            public int[] Settings = new int[62];
            int miEvent, miAlarm, miSetting;

            public cPump(Guid poPatientId, iStorageService poStorage, string ptFirmware)
                : base(poPatientId, poStorage, Mvx.Resolve<iGarvoDorConnectionStateService>(), e => { }, e => { })
            {
                DeviceSerialNumber = "10000123";
                DeviceVersion = ptFirmware;
            }

            public static byte[] Entry(DateTime pdt, int piCounter, eType peType, int piValue1, int piValue2 = 0, int piValue3 = 0)
            {
                byte[] la = { (byte)(pdt.Year - 2000), (byte)pdt.Month, (byte)pdt.Day, (byte)pdt.Hour, (byte)pdt.Minute, (byte)pdt.Second, (byte)piCounter, 0, 0, 0, (byte)peType,
                    (byte)piValue1, (byte)(piValue1 >> 8), (byte)piValue2, (byte)(piValue2 >> 8), (byte)piValue3, (byte)(piValue3 >> 8), 0, 0 };
                uint liCRC = cCRC32_GarvodorImport.ComputeChecksum(new byte[] { la[3], la[2], la[1], la[0], la[7], la[6], la[5], la[4], la[11], la[10], la[9], la[8], la[15], la[14], la[13], la[12], 0, 0, 0, la[16] });
                la[17] = (byte)liCRC;
                la[18] = (byte)(liCRC >> 8);
                return la;
            }

            public static byte[] Safe(int pi) => new byte[] { (byte)pi, 0, 0, 0, (byte)~pi, 0xFF, 0xFF, 0xFF };
            protected override byte[] GetSystemDate() => new byte[] { (byte)Clock.Year, (byte)(Clock.Year >> 8), (byte)Clock.Month, (byte)Clock.Day };
            protected override byte[] GetSystemTime() => new byte[] { (byte)Clock.Hour, (byte)Clock.Minute, (byte)Clock.Second };
            protected override byte[] GetAlarmEntryCount() => Safe(Alarms.Count);
            protected override byte[] GetAlarmEntry() => Alarms[miAlarm++];
            protected override void SetAlarmEntryIndex(int piEventNo) => miAlarm = piEventNo;
            protected override byte[] GetEventEntryCount() => Safe(Events.Count);
            protected override byte[] GetEventEntry() => Events[miEvent++];
            protected override void SetEventEntryIndex(int piEventNo) => miEvent = piEventNo;
            protected override void SetSettingId(int piIndex) => miSetting = piIndex;
            protected override byte[] GetSettingValue() => BitConverter.GetBytes(Settings[miSetting]);
            protected override byte[] GetMasterSoftwareVersion() => Encoding.ASCII.GetBytes(DeviceVersion + "\0");
            protected override byte[] GetSupervisorSoftwareVersion() => GetMasterSoftwareVersion();
            protected override void ShowErrorDialog(string ptContent) { }
            protected override void CloseDeviceConnection() { }
            protected override DateTime ReadDeviceDateTime() => GetDeviceDateTime();

            // as 001_UI cGarvoDorImporterV15.ImportDeviceData, once connected
            protected override async Task<eImportResult> ImportDeviceData(CancellationTokenSource poCancel, cDeviceImportData poData, iDeviceImportStateNotifier poNotifier, cMobileAppDeviceImportAPI poAPI)
            {
                poData.DeviceDateTimeLocalOnReadout = ReadDeviceDateTime();
                poData.PcDateTimeLocalOnReadout = DateTime.Now;
                moGarvoDorConnectionStateService.SetYpospumpDateTime(poData.DeviceDateTimeLocalOnReadout, moSelectedPatientId);
                if (!await EnsureCurrentPatientOwnsConnectedDevice(DeviceSerialNumber))
                {
                    return eImportResult.ImportNotCompleted;
                }
                await ExecuteReadDataFromDeviceAsync(poData, poCancel.Token, poAPI);
                return eImportResult.ImportDeviceDataSuccess;
            }
        }

        // a GarvoDor 1.5 as 001_UI cGarvoDorImporterV15 reads it: event, alarm and system memories with sequence numbers
        class cPump15 : aGarvoDorImporter15
        {
            public List<byte[]> Events = new List<byte[]>(), Alarms = new List<byte[]>(), Systems = new List<byte[]>();
            public int[] Settings;
            public int EventReads;
            int miEvent, miAlarm, miSystem, miSetting;

            public cPump15(Guid poPatientId, iStorageService poStorage)
                : base(poPatientId, poStorage, Mvx.Resolve<iGarvoDorConnectionStateService>(), e => { }, e => { })
            {
                DeviceSerialNumber = "10000123";
                DeviceVersion = "61.01.07";
            }

            protected override byte[] GetSystemDate() => new byte[] { (byte)DateTime.Now.Year, (byte)(DateTime.Now.Year >> 8), (byte)DateTime.Now.Month, (byte)DateTime.Now.Day };
            protected override byte[] GetSystemTime() => new byte[] { (byte)DateTime.Now.Hour, (byte)DateTime.Now.Minute, (byte)DateTime.Now.Second };
            protected override byte[] GetAlarmEntryCount() => cPump.Safe(Alarms.Count);
            protected override byte[] GetAlarmEntry() => Alarms[miAlarm++];
            protected override void SetAlarmEntryIndex(int piEventNo) => miAlarm = piEventNo;
            protected override byte[] GetEventEntryCount() => cPump.Safe(Events.Count);
            protected override byte[] GetEventEntry() { EventReads++; return Events[miEvent++]; }
            protected override void SetEventEntryIndex(int piEventNo) => miEvent = piEventNo;
            protected override byte[] GetSystemEntryCount() => cPump.Safe(Systems.Count);
            protected override byte[] GetSystemEntry() => Systems[miSystem++];
            protected override void SetSystemEntryIndex(int piEventNo) => miSystem = piEventNo;
            protected override void SetSettingId(int piIndex) => miSetting = piIndex;
            protected override byte[] GetSettingValue() => BitConverter.GetBytes(Settings[miSetting]);
            protected override byte[] GetMasterSoftwareVersion() => Encoding.ASCII.GetBytes(DeviceVersion + "\0");
            protected override byte[] GetSupervisorSoftwareVersion() => GetMasterSoftwareVersion();
            protected override void ShowErrorDialog(string ptContent) { }
            protected override void CloseDeviceConnection() { }
            protected override DateTime ReadDeviceDateTime() => GetDeviceDateTime();

            protected override async Task<eImportResult> ImportDeviceData(CancellationTokenSource poCancel, cDeviceImportData poData, iDeviceImportStateNotifier poNotifier, cMobileAppDeviceImportAPI poAPI)
            {
                poData.DeviceDateTimeLocalOnReadout = ReadDeviceDateTime();
                poData.PcDateTimeLocalOnReadout = DateTime.Now;
                moGarvoDorConnectionStateService.SetYpospumpDateTime(poData.DeviceDateTimeLocalOnReadout, moSelectedPatientId);
                await EnsureCurrentPatientOwnsConnectedDevice(DeviceSerialNumber);
                await ExecuteReadDataFromDeviceAsync(poData, poCancel.Token, poAPI);
                return eImportResult.ImportDeviceDataSuccess;
            }
        }

        // the platform's import service (001_UI cGarvodorImportService): hands out the pump and answers the dialogs
        class cImportService : iGarvodorImportService
        {
            public cPump Pump;
            public cPump15 Pump15;
            public bool ContinueImport = true;
            public List<string> Dialogs = new List<string>();
            public Task<cDeviceImporter> GetDeviceImporter(Guid poPatientId) => Task.FromResult<cDeviceImporter>((cDeviceImporter)Pump15 ?? Pump);
            public Task<bool> ExceededTimeUserActionDialog() { Dialogs.Add("exceeded"); return Task.FromResult(ContinueImport); }
            public Task ShowWarningTimeDialog() { Dialogs.Add("warning"); return Task.CompletedTask; }
            public Task ShowTimeChangedEventDialog(TimeSpan poTimeSpan) { Dialogs.Add("time changed"); return Task.CompletedTask; }
            public Task<bool> StartReading(Guid poPatientId) => throw new NotSupportedException();
            public Task<List<string>> DiscoverDevices(Guid poPatientId) => throw new NotSupportedException();
            public Task<eEnableBluetoothResult> EnableBluetooth() => throw new NotSupportedException();
            public void DisconectPump(Guid poPatientId, bool mbDoNotConnectPump = false) => throw new NotSupportedException();
            public Task<bool> CheckPatientsForPump(string ptSelectedSerienNumber, Guid poCurentPatientid) => throw new NotSupportedException();
            public Task<string> GetGarvoDorVersion(string ptSerialNumber, Guid poPatientId) => throw new NotSupportedException();
            public bool IsGarvoDorConnected15() => throw new NotSupportedException();
            public Task<cImportResult> BackgroundPumpReading(Guid poPatientId) => throw new NotSupportedException();
        }

        readonly cTestPlatform moFolder = new cTestPlatform();
        readonly Guid moPatientId = Guid.NewGuid();
        cStorageService moStorage;
        cImportService moService = new cImportService();

        // what the app's start registers for the import; the pump is paired with the patient as the app pairs it
        async Task<cMobileAppDeviceImportAPI> Start(string ptFirmware)
        {
            moStorage = moFolder.CreateStorage();
            Mvx.RegisterSingleton<iTransactionService>(new cTransaction());
            Mvx.RegisterSingleton<iGarvoDorConnectionStateService>(new cGarvoDorConnectionStateService());
            Mvx.RegisterSingleton<iLoggingService>(new cLoggingService(moStorage));
            await new cPatientDeviceRepository(moStorage).InsertGarvodorDevice(moPatientId, "10000123", ptFirmware);
            moService.Pump = new cPump(moPatientId, moStorage, ptFirmware);
            for (int liHour = 0; liHour < 24; liHour++)
            {
                moService.Pump.Settings[14 + liHour] = 50;
            }
            moService.Pump.Settings[1] = 3;
            return new cMobileAppDeviceImportAPI(moService, moStorage);
        }

        [Theory]
        [InlineData("01.00.12", eGarvoDorVersion.GarvoDor_10)]
        [InlineData("A61.01.07", eGarvoDorVersion.GarvoDor_15)]
        [InlineData("03.00.01", eGarvoDorVersion.Unknown)]
        public void FirmwareStringsGiveThePumpVersion(string ptFirmware, eGarvoDorVersion peVersion)
        {
            Assert.Equal(peVersion, cDeviceImportHelper.ConvertMasterSoftwareVersion(Encoding.ASCII.GetBytes(ptFirmware + "\0")).Item2);
        }

        [Fact]
        public async Task AReadoutIsStoredAsTherapyEventsOnceAndTheTimeChangeIsShown()
        {
            cMobileAppDeviceImportAPI loAPI = await Start("01.00.12");
            DateTime ldt = DateTime.Now.AddHours(-5);
            moService.Pump.Events.Add(cPump.Entry(ldt.AddHours(3), 4, eType.BOLUS_IMMEDIATE, 250));
            moService.Pump.Events.Add(cPump.Entry(ldt.AddHours(2), 3, eType.TIME_CHANGED, (ldt.Hour + 1) % 24, ldt.Minute, ldt.Second));
            moService.Pump.Events.Add(cPump.Entry(ldt.AddHours(1), 2, eType.REWIND_FINISHED, 1, 2));
            moService.Pump.Events.Add(cPump.Entry(ldt, 1, eType.PUMP_MODE_CHANGED, cGarvoDorImportEntry.PUMP_MODE_VALUE_ACTIVE));
            moService.Pump.Alarms.Add(cPump.Entry(ldt.AddHours(4), 1, eType.A_OCCLUSION, 7));

            cImportResult loResult = await loAPI.ExecuteImportProcedure(moPatientId);

            Assert.Equal(eImportResult.Success, loResult.ImportResult);
            Assert.Equal(new[] { "time changed" }, moService.Dialogs);
            List<cEvent> laStored = await new cEventRepository(moStorage).GetByPatientId(moPatientId);
            Assert.Equal(loResult.NewEvents.Select(loE => loE.EventId).OrderBy(lo => lo), laStored.Select(loE => loE.EventId).OrderBy(lo => lo));
            var laTypes = laStored.Select(loE => loE.EventTypeId).ToList();
            foreach (int liType in new[] { cManufacturerEventTypeId.BOLUS, cManufacturerEventTypeId.CHANGED_TIME, cManufacturerEventTypeId.REWIND, cManufacturerEventTypeId.DELIVERY_STARTED, cManufacturerEventTypeId.ALARM, cManufacturerEventTypeId.BASAL_RATE })
            {
                Assert.Contains(liType, laTypes);
            }
            Assert.Equal(2.5m, loResult.NewEvents.OfType<cEventJSONCodec<cBolus>>().Single().Value.AmountOfImmediateBolusInU);
            Assert.Equal(0.5m, loResult.NewEvents.OfType<cEventJSONCodec<cBasalRate>>().First().Value.BasalRateInUPerH);
            Services.Storage.ORM.cDeviceUpload loUpload = (await new cDeviceUploadRepository(moStorage).GetAllByPatientId(moPatientId)).Single();
            Assert.Equal(loUpload.Id, (await new cPatientDeviceRepository(moStorage).GetAllByPatientId(moPatientId)).Single().LastDeviceImportId);
            Assert.Equal(48, (await new cBasalProgramRepository(moStorage).GetByUploadId(loUpload.Id)).Count);

            moService.Pump = new cPump(moPatientId, moStorage, "01.00.12") { Events = moService.Pump.Events, Alarms = moService.Pump.Alarms, Settings = moService.Pump.Settings };
            Assert.Equal(eImportResult.Success, (await loAPI.ExecuteImportProcedure(moPatientId)).ImportResult);
            Assert.Equal(laStored.Count, (await new cEventRepository(moStorage).GetByPatientId(moPatientId)).Count);
        }

        [Fact]
        public async Task AGarvoDor15ReadoutStoresItsThreeMemoriesAndTheNextOneReadsAgainFromARunningBolus()
        {
            await Start("61.01.07");
            DateTime ldt = DateTime.Now.AddHours(-5);
            var loPump = moService.Pump15 = new cPump15(moPatientId, moStorage) { Settings = moService.Pump.Settings };
            loPump.Events.Add(cPump.Entry(ldt.AddHours(4), 3, eType.BOLUS_IMMEDIATE_RUNNING, 300));
            loPump.Events.Add(cPump.Entry(ldt.AddHours(2), 2, eType.BOLUS_IMMEDIATE, 250));
            loPump.Events.Add(cPump.Entry(ldt, 1, eType.DELIVERY_STATUS_CHANGED, cGarvoDorImportEntry.DELIVERY_STATUS_ACTIVE));
            loPump.Alarms.Add(cPump.Entry(ldt.AddHours(3), 1, eType.A_OCCLUSION, 7));
            loPump.Systems.Add(cPump.Entry(ldt.AddHours(1), 1, eType.DAILY_TOTAL_INSULIN, 4464, 1));

            Assert.Equal(eImportResult.Success, (await new cMobileAppDeviceImportAPI(moService, moStorage).ExecuteImportProcedure(moPatientId)).ImportResult);

            var laTypes = (await new cEventRepository(moStorage).GetByPatientId(moPatientId)).Select(loE => loE.EventTypeId).ToList();
            foreach (int liType in new[] { cManufacturerEventTypeId.BOLUS, cManufacturerEventTypeId.DELIVERY_STARTED, cManufacturerEventTypeId.ALARM, cManufacturerEventTypeId.TOTAL_DAILY_INSULIN, cManufacturerEventTypeId.BASAL_RATE })
            {
                Assert.Contains(liType, laTypes);
            }
            var loSettings = (cGarvodorSettings15)(await (await new cDeviceUploadRepository(moStorage).GetAllByPatientId(moPatientId)).Single().ToEntity(moStorage)).GarvodorSettings;
            Assert.Equal((2u, 1u, 1u), (loSettings.LastEventSequenceNumber, loSettings.LastAlertSequenceNumber, loSettings.LastSystemSequenceNumber));
            Assert.False((await new cEventRepository(moStorage).GetLastByPatientIdAndType(moPatientId, loE => !loE.IsRunning, (int)eEventType.BolusFast)).IsRunning); // the Last values' query: its condition holds

            moService.Pump15 = new cPump15(moPatientId, moStorage) { Events = loPump.Events, Alarms = loPump.Alarms, Systems = loPump.Systems, Settings = loPump.Settings };
            Assert.Equal(eImportResult.Success, (await new cMobileAppDeviceImportAPI(moService, moStorage).ExecuteImportProcedure(moPatientId)).ImportResult);
            Assert.Equal(2, moService.Pump15.EventReads);
        }

        [Theory]
        [InlineData("03.00.01", false)]
        [InlineData("01.00.12", true)]
        public async Task UnsupportedFirmwareAndACRCMismatchAreRefusedWithTheDeviceReadException(string ptFirmware, bool pbBadCRC)
        {
            cMobileAppDeviceImportAPI loAPI = await Start(ptFirmware);
            moService.Pump.Events.Add(cPump.Entry(DateTime.Now.AddHours(-1), 1, eType.BOLUS_IMMEDIATE, 250));
            moService.Pump.Events[0][11] ^= (byte)(pbBadCRC ? 1 : 0);

            Assert.Equal(eImportResult.ImportNotCompleted, (await loAPI.ExecuteImportProcedure(moPatientId)).ImportResult);
            Assert.Empty(await new cEventRepository(moStorage).GetByPatientId(moPatientId));
            Assert.Contains(await new cLogRepository(moStorage).GetAll(), loLog => loLog.Message.Contains("[" + typeof(cDeviceReadException).FullName + "]"));
        }

        [Fact]
        public async Task APumpClockHoursOffAsksTheUserAndADeclineStoresNothing()
        {
            cMobileAppDeviceImportAPI loAPI = await Start("01.00.12");
            moService.Pump.Clock = DateTime.Now.AddHours(-2);
            moService.Pump.Events.Add(cPump.Entry(DateTime.Now.AddHours(-3), 1, eType.BOLUS_IMMEDIATE, 250));
            moService.ContinueImport = false;

            Assert.NotEqual(eImportResult.Success, (await loAPI.ExecuteImportProcedure(moPatientId)).ImportResult);
            Assert.Equal(new[] { "exceeded" }, moService.Dialogs);
            Assert.Empty(await new cEventRepository(moStorage).GetByPatientId(moPatientId));
        }

        [Fact]
        public void RawEntriesBecomeTherapyEventsAndAlarms()
        {
            var loFactory = new cGarvoDorEntryFactory(eGarvoDorVersion.GarvoDor_15);
            DateTime ldt = new DateTime(2024, 3, 2, 9, 0, 0);
            var loData = new cDeviceImportData
            {
                DeviceDataSet = new Services.DeviceImport.Entities.cDeviceUpload(Guid.NewGuid(), "A61.01.07") { PatientId = moPatientId },
                Device = new cDevice(new cPatientDevice { DeviceId = Guid.NewGuid(), Version = "A61.01.07" }),
                DeviceDateTimeLocalOnReadout = ldt.AddHours(1)
            };
            Assert.Null(loFactory.GetEntry(ldt, (int)eType.BOLUS_DELAYED_BACKUP, 100, 0, 0, 9));
            Assert.Throws<ArgumentOutOfRangeException>(() => loFactory.GetEntry(ldt, 11, 100, 0, 0, 9));
            loData.LoadImportEntries(new[]
            {
                loFactory.GetEntry(ldt, (int)eType.BOLUS_DELAYED, 120, 30, 0, 1),
                loFactory.GetEntry(ldt, (int)eType.BOLUS_COMBINED_ABORT, 300, 100, 60, 2),
                loFactory.GetEntry(ldt, (int)eType.CANNULA_PRIMING_FINISHED, 30, 0, 0, 3),
                loFactory.GetEntry(ldt, (int)eType.DATE_CHANGED, 2, 3, 24, 4),
                loFactory.GetEntry(ldt, (int)eType.DAILY_TOTAL_INSULIN, 4464, 1, 0, 5),
                loFactory.GetEntry(ldt, (int)eType.A_OCCLUSION, 7, 0, 0, 6)
            });

            new cGarvoDorDataProcessor().ProcessImportData(loData);

            var laEvents = loData.DeviceDataSet.Events;
            Assert.Equal(new[] { 6, 7, 24, 15, 3 }, laEvents.Select(loE => loE.EventTypeId));
            Assert.All(laEvents, loE => Assert.Equal((moPatientId, loData.Device.DeviceId), (loE.PatientId, loE.DeviceId.Value)));
            var loDelayed = ((cEventJSONCodec<cBolus>)laEvents[0]).Value;
            var loCombined = ((cEventJSONCodec<cBolus>)laEvents[1]).Value;
            Assert.Equal((0m, 1.2m, 30), (loDelayed.AmountOfImmediateBolusInU, loDelayed.AmountOfExtendedBolusInU, loDelayed.DurationInMin));
            Assert.Equal((1m, 2m, 60, true), (loCombined.AmountOfImmediateBolusInU, loCombined.AmountOfExtendedBolusInU, loCombined.DurationInMin, loCombined.Cancelled));
            Assert.Equal(0.3m, ((cEventJSONCodec<cPriming>)laEvents[2]).Value.PrimingAmount);
            Assert.Equal((2024, 3, 2), (((cEventJSONCodec<cDateChanged>)laEvents[3]).Value.Year, ((cEventJSONCodec<cDateChanged>)laEvents[3]).Value.Month, ((cEventJSONCodec<cDateChanged>)laEvents[3]).Value.Day));
            Assert.Equal(700m, ((cEventJSONCodec<cTotalDailyInsulin>)laEvents[4]).Value.Total);
            Assert.Equal(cManufacturerEventTypeId.ALARM, loData.DeviceDataSet.Alarms.Single().EventTypeId);
        }

        [Fact]
        public void TheBasalRateGeneratorBuildsTheHourlyRatesOfTheActiveProgramWithATemporaryRate()
        {
            var loProgram = new cBasalProgram { BasalProgramName = "A" };
            for (int liHour = 0; liHour < 24; liHour++)
            {
                loProgram.AddBasalProgramEntry(new cBasalProgramEntry(liHour, 0, liHour < 6 ? 0.5m : liHour < 12 ? 1m : 0.8m));
            }
            var loFactory = new cGarvoDorEntryFactory(eGarvoDorVersion.GarvoDor_10);
            DateTime ldt = new DateTime(2024, 3, 2, 0, 0, 0);
            var loData = new cDeviceImportData
            {
                DeviceDataSet = new Services.DeviceImport.Entities.cDeviceUpload(Guid.NewGuid(), "01.00.12") { ActiveBasalProgramName = "A", BasalPrograms = { loProgram } },
                Device = new cDevice(new cPatientDevice { DeviceId = Guid.NewGuid(), Version = "01.00.12" }),
                DeviceDateTimeLocalOnReadout = ldt.AddHours(13.5)
            };
            loData.LoadImportEntries(new[]
            {
                loFactory.GetEntry(ldt.AddHours(4.5), (int)eType.PUMP_MODE_CHANGED, cGarvoDorImportEntry.PUMP_MODE_VALUE_ACTIVE, 0, 0, 1),
                loFactory.GetEntry(ldt.AddHours(7), (int)eType.BASAL_PROFILE_TEMP, 50, 90, 0, 2)
            });

            var laRates = new cGarvoDorBasalRateGenerator(loData).GenerateBasalRates().ToList();

            Assert.Equal(new[] { (4.5, 0.5m, false), (6, 1m, false), (7, 0.5m, true), (8.5, 1m, false), (12, 0.8m, false) },
                laRates.Select(loE => ((loE.EventDateTimeLocal - ldt).TotalHours, loE.Value.BasalRateInUPerH, loE.Value.IsTemporary)));
            Assert.Equal(laRates.Last().EventId, loData.DeviceDataSet.GarvodorSettings.LastBasalRateEventId);
            Assert.True(loData.DeviceDataSet.GarvodorSettings.PumpIsOn);
        }

        [Fact]
        public void TheTimeCorrectorCorrectsOnlyBeyondFiveMinutesAndRemembersIt()
        {
            Instant ldtPc = Instant.FromUtc(2024, 3, 2, 12, 0);
            Instant ldtValue = Instant.FromUtc(2024, 3, 2, 8, 0);
            var loCorrector = new cTimeCorrector(ldtPc, ldtPc - Duration.FromMinutes(3));
            Assert.Equal(ldtValue, loCorrector.GetCorrection(ldtValue));
            Assert.False(loCorrector.HasHadMoreThanAllowedTimeDifference);

            loCorrector.OnDeviceTimeChanged(ldtValue, ldtValue + Duration.FromHours(1));
            Assert.Equal(ldtValue + Duration.FromMinutes(63), loCorrector.GetCorrection(ldtValue));

            loCorrector.OnDeviceTimeChanged(ldtValue, ldtValue - Duration.FromHours(1));
            Assert.Equal(ldtValue, loCorrector.GetCorrection(ldtValue));
            Assert.True(loCorrector.HasHadMoreThanAllowedTimeDifference);
        }
    }
}

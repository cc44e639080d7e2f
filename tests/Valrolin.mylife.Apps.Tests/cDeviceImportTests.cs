/*
 * Tests the pump data import: which pump version a firmware string gives, how raw pump entries
 * become therapy events and alarms, how basal rate events are built from the active program and a
 * temporary rate, and when the time corrector shifts timestamps. The entry and rate tests each
 * fill a cDeviceImportData with an upload, a device and a readout time. They then load
 * factory-made entries into it, run the processor or the generator over it, and check what lands
 * in the upload's events, alarms and settings.
 */
using System;
using System.Linq;
using System.Text;
using NodaTime;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.DeviceImport.Entities;
using Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor;
using Valrolin.mylife.Apps.Services.DeviceImport.Helper;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Xunit;
using cBasalProgram = Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram.cBasalProgram;
using eType = Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.cGarvoDorImportEntry.eGarvoDorEventType;

namespace Valrolin.mylife.Apps.Tests
{
    public class cDeviceImportTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own patient id; the
        /// import must copy it onto every event.
        /// </summary>
        readonly Guid moPatientId = Guid.NewGuid();

        [Theory]
        [InlineData("01.00.12", eGarvoDorVersion.GarvoDor_10)]
        [InlineData("A61.01.07", eGarvoDorVersion.GarvoDor_15)]
        [InlineData("03.00.01", eGarvoDorVersion.Unknown)]
        public void FirmwareStringsGiveThePumpVersion(string ptFirmware, eGarvoDorVersion peVersion)
        {
            // The firmware goes in as NUL-terminated ASCII bytes; only the version part (Item2) of
            // the returned pair is checked.
            Assert.Equal(peVersion, cDeviceImportHelper.ConvertMasterSoftwareVersion(Encoding.ASCII.GetBytes(ptFirmware + "\0")).Item2);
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
            // The backup variant of the delayed bolus yields no entry at all, and raw type 11 is
            // rejected outright by this 1.5 factory.
            Assert.Null(loFactory.GetEntry(ldt, (int)eType.BOLUS_DELAYED_BACKUP, 100, 0, 0, 9));
            Assert.Throws<ArgumentOutOfRangeException>(() => loFactory.GetEntry(ldt, 11, 100, 0, 0, 9));
            // Six entries go in, but only five events come out: the occlusion entry lands in
            // Alarms instead, as the last assertion checks.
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
            // Amounts arrive in hundredths of a unit: 120 gives a 1.2 U extended part. For the
            // aborted combined bolus, 300 in total with 100 immediate leaves 2 U extended.
            Assert.Equal((0m, 1.2m, 30), (loDelayed.AmountOfImmediateBolusInU, loDelayed.AmountOfExtendedBolusInU, loDelayed.DurationInMin));
            Assert.Equal((1m, 2m, 60, true), (loCombined.AmountOfImmediateBolusInU, loCombined.AmountOfExtendedBolusInU, loCombined.DurationInMin, loCombined.Cancelled));
            Assert.Equal(0.3m, ((cEventJSONCodec<cPriming>)laEvents[2]).Value.PrimingAmount);
            // The date entry's raw values 2, 3, 24 come out as 2 March 2024.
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
                // Program A runs 0.5 U/h from 0 to 6 h, 1 U/h until 12 h and 0.8 U/h after that.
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

            // The rates are expected to start only when the pump mode turns active at 4.5 h. The
            // temporary entry at 7 h with 50 and 90 turns that hour's 1 U/h into a temporary 0.5
            // that ends at 8.5 h. Nothing follows 12 h because the readout is at 13.5 h.
            var laRates = new cGarvoDorBasalRateGenerator(loData).GenerateBasalRates().ToList();

            Assert.Equal(new[] { (4.5, 0.5m, false), (6, 1m, false), (7, 0.5m, true), (8.5, 1m, false), (12, 0.8m, false) },
                laRates.Select(loE => ((loE.EventDateTimeLocal - ldt).TotalHours, loE.Value.BasalRateInUPerH, loE.Value.IsTemporary)));
            // The generator also records the id of the last rate event and the pump's on state in
            // the upload's settings.
            Assert.Equal(laRates.Last().EventId, loData.DeviceDataSet.GarvodorSettings.LastBasalRateEventId);
            Assert.True(loData.DeviceDataSet.GarvodorSettings.PumpIsOn);
        }

        [Fact]
        public void TheTimeCorrectorCorrectsOnlyBeyondFiveMinutesAndRemembersIt()
        {
            Instant ldtPc = Instant.FromUtc(2024, 3, 2, 12, 0);
            Instant ldtValue = Instant.FromUtc(2024, 3, 2, 8, 0);
            // The device clock is 3 minutes behind the PC's, which is within the five-minute
            // allowance, so times are left as they are.
            var loCorrector = new cTimeCorrector(ldtPc, ldtPc - Duration.FromMinutes(3));
            Assert.Equal(ldtValue, loCorrector.GetCorrection(ldtValue));
            Assert.False(loCorrector.HasHadMoreThanAllowedTimeDifference);

            loCorrector.OnDeviceTimeChanged(ldtValue, ldtValue + Duration.FromHours(1));
            // After the device clock jumps one hour, the correction becomes 60 plus the earlier 3
            // minutes.
            Assert.Equal(ldtValue + Duration.FromMinutes(63), loCorrector.GetCorrection(ldtValue));

            loCorrector.OnDeviceTimeChanged(ldtValue, ldtValue - Duration.FromHours(1));
            // Jumping back brings the offset below the limit again, so the correction is dropped,
            // but the flag stays set.
            Assert.Equal(ldtValue, loCorrector.GetCorrection(ldtValue));
            Assert.True(loCorrector.HasHadMoreThanAllowedTimeDifference);
        }
    }
}

/*
 * Builds a cLastValues snapshot of a patient's most recent treatment values: glucose,
 * carbohydrates, bolus, basal and cloud sync state. GetLastEventValues picks one of three paths by
 * patient type (Garvodor pump, other pump, pen). Each path creates a fresh cLastValues and passes
 * it to shared Read* helpers, which query the event repository and write their results into it.
 * For Garvodor pumps, the active device's last import decides whether a current basal rate is
 * computed and which bolus is shown. Repositories are created per call around the stored storage
 * service; the class keeps only its four injected services between calls.
 */
using System;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.Storage;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.DeviceImport.Entities;
using Valrolin.mylife.Apps.Services.DeviceImport.Helper;
using Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor;
using Valrolin.mylife.Apps.Services.UIService.Entities.Patient;
using static Valrolin.mylife.Apps.Services.UIService.UIEventService.cLastValues;
using cSettingKeys = Valrolin.mylife.Apps.Resources.Constants.cSettingKeys;
using cDeviceUpload = Valrolin.mylife.Apps.Services.Storage.ORM.cDeviceUpload;

namespace Valrolin.mylife.Apps.Services.UIService.UIEventService
{
    internal class cLastValuesService
    {
        iStorageService moStorageService;
        iUIOnlineAccountService moUISyncService;
        iUISettingsService moUISettingsService;
        iUIPatientService moUIPatientService;

        public cLastValuesService(iStorageService poStorageService, 
            iUIOnlineAccountService poUISyncService,
            iUISettingsService poUISettingsService,
            iUIPatientService poUIPatientService)
        {
            moStorageService = poStorageService;
            moUISyncService = poUISyncService;
            moUISettingsService = poUISettingsService;
            moUIPatientService = poUIPatientService;
        }


        /// <summary>
        /// Turns a failed unique lookup into null, so callers can use null propagation instead of
        /// handling a failure result.
        /// </summary>
        protected async Task<cPatient> GetPatient(Guid poPatientId)
        {
            var loTryResult = await new cPatientRepository(moStorageService).TryGetByIDUnique(poPatientId);
            return loTryResult.Success ? loTryResult.Result : null;
        }

        /// <summary>
        /// Gives the stored UTC sync stamp in local time, or null when the patient is not found or
        /// has no stamp.
        /// </summary>
        protected async Task<DateTime?> GetLastClientSyncTimeStamp(Guid poPatientId)
        {
            var loPatient = await GetPatient(poPatientId);

            return loPatient?.LastClientSyncTimeStampUTC?.ToLocalTime();
        }

        /// <summary>
        /// True while the import is younger than the tracing interval in minutes (default 5): an
        /// import at 10:00 UTC counts until just before 10:05 UTC, since the comparison is strict.
        /// </summary>
        protected async Task<bool> LastImportIsInTime(DateTime poLastImportDateTimeUTC)
        {
            var liPatientSoftwareTracingInterval =
              await moUISettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Integer.PatientSoftwareTracingInterval, 5); 

            return (poLastImportDateTimeUTC.AddMinutes(liPatientSoftwareTracingInterval) > DateTime.UtcNow);
        }

        /// <summary>
        /// A missing id, from no active device or no recorded import, yields null so the caller
        /// skips every import-based value.
        /// </summary>
        protected async Task<cDeviceUpload> LastImport(Guid? poImportId)
        {
            if (!poImportId.HasValue)
                return null;

            var loTryResult = await new cDeviceUploadRepository(moStorageService).TryGetByIDUnique(poImportId.Value);
            return loTryResult.Success ? loTryResult.Result : null;
        }

        /// <summary>
        /// Glucose and carbs are read as for any user. The active device's last import, when found,
        /// supplies the import time, the device clock delta and the current basal rate. The
        /// import's age then picks the bolus rule.
        /// </summary>
        public async Task<cLastValues> GetLastEventValuesGarvodor(Guid poPatientId, cPatientDevice poActiveDevice)
        {
            cLastValues loLastValues = new cLastValues(); 

            var loEventRepository = new cEventRepository(moStorageService);

            // Current Time UTC
            DateTime ldtNowUTC = DateTime.UtcNow;

            await ReadLastBloodGlucoseEvent(loEventRepository, poPatientId, loLastValues);

            await ReadLastCarbEvent(loEventRepository, poPatientId, loLastValues);

            var loLastImport = await LastImport(poActiveDevice?.LastDeviceImportId);
            // Stays null without an import; it is still assigned below, so the result never
            // carries a delta from no import.
            long? llImportTimeDeltaInSeconds = null;
            if (loLastImport != null)
            {
                loLastValues.GarvodorImportDateTime = loLastImport.UploadDateTime.ToLocalTime();

                llImportTimeDeltaInSeconds = loLastImport.TimeDeltaInSeconds;

                // Called only inside this block because ReadCurrentBasalRate dereferences the
                // import without a null check.
                await ReadCurrentBasalRate(loEventRepository, poPatientId, ldtNowUTC, poActiveDevice, loLastImport, loLastValues);
            }

            loLastValues.GarvodorImportTimeDeltaInSeconds = llImportTimeDeltaInSeconds;

            // Upload at 12:00 UTC and now 12:31 takes this branch; at 12:20 it takes the else
            // branch. Stale or missing imports show the latest bolus only if it was entered
            // manually, so device boluses are ignored here.
            if (loLastImport == null || loLastImport.UploadDateTime.AddMinutes(30) < DateTime.UtcNow)
            {
                var loResult =
                    await loEventRepository.GetLastByPatientIdAndType(poPatientId, null, (int)eEventType.BolusFast,
                        (int)eEventType.BolusExtended, (int)eEventType.BolusCombiExtended);
                if (loResult != null && loResult.EventSourceIsManualEntry)
                {
                    loLastValues.BolusEvent = new cEventJSONCodec<cBolus>(loResult.ToEntity());
                }
            }
            else
            {
                // Recent import: a device-recorded extended or combi bolus that is still running
                // is preferred over any other bolus.
                var loResult = await loEventRepository.GetLastByPatientIdAndType(poPatientId,
                    loRow => loRow.EventSourceIsManualEntry == false && loRow.IsRunning, (int)eEventType.BolusExtended,
                    (int)eEventType.BolusCombiExtended);

                if (loResult != null)
                {
                    loLastValues.BolusEvent = new cEventJSONCodec<cBolus>(loResult.ToEntity());
                }
                else
                {
                    // A running device fast bolus leaves BolusEvent unset. Only when no device
                    // bolus of any type is running is the latest bolus of any source shown.
                    loResult = await loEventRepository.GetLastByPatientIdAndType(poPatientId,
                        loRow => loRow.EventSourceIsManualEntry == false && loRow.IsRunning, (int)eEventType.BolusFast);
                    if (loResult == null)
                    {
                        await ReadLastBolusEventAndIOB(loEventRepository, poPatientId, loLastValues);
                    }
                }
            }

            // Garvodor users are flagged as pump users like other pump users.
            loLastValues.IsPumpUser = true;

            return loLastValues;
        }

        /// <summary>
        /// Non-Garvodor pump users get only glucose and carbs; no bolus or basal values are filled.
        /// </summary>
        public async Task<cLastValues> GetLastEventValuesPumpUser(Guid poPatientId)
        {
            cLastValues loLastValues = new cLastValues();
            var loEventRepository = new cEventRepository(moStorageService);

            await ReadLastBloodGlucoseEvent(loEventRepository, poPatientId, loLastValues);

            await ReadLastCarbEvent(loEventRepository, poPatientId, loLastValues);

            loLastValues.IsPumpUser = true;

            return loLastValues;
        }

        /// <summary>
        /// Pen users also get the latest basal injection event and the latest bolus, and are
        /// flagged as not using a pump.
        /// </summary>
        public async Task<cLastValues> GetLastEventValuesPenUser(Guid poPatientId)
        {
            cLastValues loLastValues = new cLastValues();
            var loEventRepository = new cEventRepository(moStorageService);

            await ReadLastBloodGlucoseEvent(loEventRepository, poPatientId, loLastValues);

            await ReadLastCarbEvent(loEventRepository, poPatientId, loLastValues);

            await ReadLastBasalEvent(loEventRepository, poPatientId, loLastValues);

            await ReadLastBolusEventAndIOB(loEventRepository, poPatientId, loLastValues);

            loLastValues.IsPumpUser = false;

            return loLastValues;
        }

        /// <summary>
        /// Takes the latest before- or after-meal reading. The row's BgValueType is cast to the
        /// codec's enum, so the entity records which kind it is.
        /// </summary>
        protected async Task ReadLastBloodGlucoseEvent(
            cEventRepository poEventRepository, Guid poPatientId, cLastValues poResult)
        {
            var loResult =
             await poEventRepository.GetLastByPatientIdAndType(poPatientId, null, (int)eEventType.BgAfterMeal, (int)eEventType.BgBeforeMeal);

            if (loResult != null)
                poResult.BloodGlucoseEvent =
                new cEventBloodGlucose(loResult.ToEntity(), (cEventBloodGlucose.eBGValueType)loResult.BgValueType);
        }


        /// <summary>
        /// The stored value is parsed as invariant text, with 0 when unparseable, and rounded to a
        /// whole number in the row itself before conversion. Math.Round rounds midpoints to even:
        /// "42.5" becomes "42", "43.5" becomes "44".
        /// </summary>
        protected async Task ReadLastCarbEvent(
            cEventRepository poEventRepository, Guid poPatientId, cLastValues poResult)
        {
            var loResult =
            await poEventRepository.GetLastByPatientIdAndType(poPatientId, null, (int)eEventType.CarbohydrateMeal);

            if (loResult != null)
            {
                decimal ldCarbEventValue = cDecimalStringInvariantConverter.ToDecimal(loResult.Value, decimal.Zero);
                loResult.Value = Math.Round(ldCarbEventValue).ToString(); // Nachkommastellen entfernen
                poResult.CarbEvent = new cEventDecimal(loResult.ToEntity());
            }
        }


        /// <summary>
        /// Latest basal insulin event, as used on the pen path.
        /// </summary>
        protected async Task ReadLastBasalEvent(
            cEventRepository poEventRepository, Guid poPatientId, cLastValues poResult)
        {
            var loResult =
            await poEventRepository.GetLastByPatientIdAndType(poPatientId, null, (int)eEventType.InsulinBasal);

            if (loResult != null)
                poResult.BasalEvent = new cEventDecimal(loResult.ToEntity());
        }


        /// <summary>
        /// Copies type and settings into the import-side upload entity so its parsed
        /// GarvodorSettings can be read. Missing settings count as pump off.
        /// </summary>
        private static bool PumpIsOn(cDeviceUpload poLastImport)
        {
            var loGarvodorSettings = new Valrolin.mylife.Apps.Services.DeviceImport.Entities.cDeviceUpload(poLastImport.Id, poLastImport.Version)
            {
                DeviceTypeId = poLastImport.DeviceTypeId,
                DeviceSettings = poLastImport.DeviceSettings
            }.GarvodorSettings;

            return (loGarvodorSettings != null && loGarvodorSettings.PumpIsOn);
        }

        /// <summary>
        /// Only program names "A" and "B" map to a program; any other name, including null, gives
        /// None regardless of run mode.
        /// </summary>
        private static cLastValues.eBasalrateProgramms GetActiveBasalRateProgramm(cDeviceUpload poLastImport, bool pbIsRunMode)
        {
            switch (poLastImport.ActiveBasalProgramName)
            {
                case "A":
                    if (pbIsRunMode)
                        return cLastValues.eBasalrateProgramms.A_On;

                    return cLastValues.eBasalrateProgramms.A_Off;

                case "B":
                    if (pbIsRunMode)
                        return cLastValues.eBasalrateProgramms.B_On;

                    return cLastValues.eBasalrateProgramms.B_Off;

                default:
                    return eBasalrateProgramms.None;
            }
        }


        /// <summary>
        /// Start candidates are the end of the temporary basal rate (TBR), the top of the current
        /// local hour and the local time of one basal-rate event at or before now. Candidates after
        /// now are dropped and the latest remaining one wins. Now 14:25, TBR ended 14:10, event
        /// 13:50 gives 14:10. If the TBR still runs until 14:40 it is dropped, giving 14:00.
        /// </summary>
        private static async Task<DateTime?> GetStartTimeOfBasalRate(cEventRepository poEventRepository, Guid poPatientId,
            DateTime pdtNowUTC, DateTime pdtNowLocal, DateTime? pdtEndOfTBRLocal)
        {
            var ldtCurrentHour = cDateTimeService.Trim(pdtNowLocal, TimeSpan.TicksPerHour);

            var loResult = await poEventRepository.Get(loEvent => loEvent.PatientId == poPatientId &&
                                                                            loEvent.EventTypeId == (int)eEventType.BasalRate &&
                                                                            loEvent.EventDateTimeUTC <= pdtNowUTC &&
                                                                            loEvent.Deleted == false, loEvent => loEvent.EventDateTimeUTC, true, 1);

            var lldtEventDateTime = loResult.Select(loEvent => new cEventJSONCodec<cBasalRate>(loEvent.ToEntity())).FirstOrDefault()?.EventDateTimeLocal;

            return Valrolin.mylife.Apps.Services.Common.cMisc.AsArray<DateTime?>(pdtEndOfTBRLocal, ldtCurrentHour, lldtEventDateTime).
                                      Where(ldtStart => ldtStart.HasValue && ldtStart.Value <= pdtNowLocal).
                                      OrderByDescending(ldtStart => ldtStart.Value).
                                      FirstOrDefault();
        }


        /// <summary>
        /// End candidates are the TBR end, the next local hour and one basal-rate event after now.
        /// Only those after now are kept and the earliest wins: now 14:25, TBR end 14:40, next hour
        /// 15:00 gives 14:40. With nothing after now except the next hour, the result is that hour.
        /// </summary>
        private static async Task<DateTime?> GetEndTimeOfBasalRate(cEventRepository poEventRepository, Guid poPatientId,
            DateTime pdtNowUTC, DateTime pdtNowLocal, DateTime? ldtEndOfTBR)
        {
            var ldtCurrentHour = cDateTimeService.Trim(pdtNowLocal, TimeSpan.TicksPerHour);
            var ldtNextHour = ldtCurrentHour.AddHours(1);

            var loResult = await poEventRepository.Get(loEvent => loEvent.PatientId == poPatientId &&
                                                                            loEvent.EventTypeId == (int)eEventType.BasalRate &&
                                                                            loEvent.EventDateTimeUTC > pdtNowUTC &&
                                                                            loEvent.Deleted == false, loEvent => loEvent.EventDateTimeUTC, false, 1);

            var lldtEventDateTime = loResult.Select(loEvent => new cEventJSONCodec<cBasalRate>(loEvent.ToEntity())).FirstOrDefault()?.EventDateTimeLocal;

            return Valrolin.mylife.Apps.Services.Common.cMisc.AsArray<DateTime?>(ldtEndOfTBR, ldtNextHour, lldtEventDateTime).
                                      Where(ldtEnd => ldtEnd.HasValue && ldtEnd.Value > pdtNowLocal).
                                      OrderBy(ldtEnd => ldtEnd.Value)
                                      .FirstOrDefault();
        }


        /// <summary>
        /// Uses the last Suspend or Suspend_Resolved event of this device whose Value equals
        /// DELIVERY_STATUS_CHANGED as its numeric text ("d" format), ordered by IndexOnDevice.
        /// Resolved means delivering; no matching event gives false.
        /// </summary>
        private async Task<bool> IsRunMode(cEventRepository poEventRepository, Guid poPatientId, Guid poDeviceId)
        {
            var ltPumpModeValueString = cGarvoDorImportEntry.eGarvoDorEventType.DELIVERY_STATUS_CHANGED.ToString("d");
            var loLastEvent = await poEventRepository.GetLastByPatientIdAndType(poPatientId, 
                loEvent => loEvent.Value == ltPumpModeValueString && loEvent.DeviceId == poDeviceId,
                loEvent => loEvent.IndexOnDevice, 
                (int) eEventType.Suspend, 
                (int) eEventType.Suspend_Resolved);
            return loLastEvent?.EventTypeId == (int) eEventType.Suspend_Resolved;
        }

        /// <summary>
        /// Computes the current basal rate only when the upload falls in the same UTC date and hour
        /// as now. An upload at 09:59 with now at 10:01 goes to the else branch, which sets program
        /// None and rate null.
        /// </summary>
        protected async Task ReadCurrentBasalRate(
            cEventRepository poEventRepository, Guid poPatientId, DateTime pdtNowUTC,
            cPatientDevice poActiveDevice,
            cDeviceUpload poLastImport,
            cLastValues poResult)
        {
            var ldtNowUTC = pdtNowUTC;

            if (poLastImport.UploadDateTime.Date == pdtNowUTC.Date && poLastImport.UploadDateTime.Hour == pdtNowUTC.Hour)
            {
                //if last import was successfull get active basal rate program
                var lbIsRunMode = cDeviceImportHelper.ConvertMasterSoftwareVersion(poActiveDevice) == eGarvoDorVersion.GarvoDor_10 ?
                    PumpIsOn(poLastImport) :
                    await IsRunMode(poEventRepository, poPatientId, poActiveDevice.DeviceId);
                // Read separately because on versions other than GarvoDor_10 run mode comes from
                // events, and a rate is shown only when both the event state and the settings say
                // the pump is on.
                var lbPumpIsOn = PumpIsOn(poLastImport);

                // The program is reported even when the pump is stopped; only the On/Off variant
                // reflects run mode.
                poResult.ActiveBasalrateProgramm = GetActiveBasalRateProgramm(poLastImport, lbIsRunMode);

                if (lbIsRunMode && lbPumpIsOn)
                {
                    var ldtNow = ldtNowUTC.ToLocalTime();

                    var loLastTBREvent = await poEventRepository.GetLastByPatientIdAndType(poPatientId, null,
                        (int) eEventType.BasalProfileTemp);

                    // Only the latest TBR event is considered; an older one can't affect the rate.
                    cEventJSONCodec<cBasalProfileTemp> loTBR = loLastTBREvent == null ? null : new cEventJSONCodec<cBasalProfileTemp>(loLastTBREvent.ToEntity());

                    // End of the TBR in local time: started 13:30 for 60 minutes gives 14:30.
                    DateTime? ldtEndOfTBR = loTBR == null ? null : (DateTime?) loTBR.EventDateTimeLocal.AddMinutes((double)loTBR.Value.Minutes); 

                    var ldtStartTimeOfCurrentBasalRate = await GetStartTimeOfBasalRate(poEventRepository, poPatientId,
                        ldtNowUTC, ldtNow, ldtEndOfTBR);

                    var ldtEndTimeOfBasalRate = await GetEndTimeOfBasalRate(poEventRepository, poPatientId,
                        ldtNowUTC, ldtNow, ldtEndOfTBR);

                    // If either bound is missing, no basal rate, time window or TBR flag is
                    // written.
                    if (ldtStartTimeOfCurrentBasalRate.HasValue && ldtEndTimeOfBasalRate.HasValue)
                    {
                        // Looks up the hourly rate of the active program for the current local
                        // hour from the upload's stored basal programs.
                        var loDeviceUpload = await poLastImport.ToEntity(moStorageService);
                        var ldcBasalRate = cGarvoDorBasalRateGenerator.GetBasalRateFromActiveProgram(
                                            loDeviceUpload.BasalPrograms,
                                            loDeviceUpload.ActiveBasalProgramName,
                                            ldtNow.Hour);

                        var lbTempBasalIsActive = ldtEndOfTBR.HasValue && ldtEndOfTBR.Value > ldtNow;
                        if (lbTempBasalIsActive)
                        {
                            // The percentage scales the program rate: 1.20 U/h at 50 % gives 0.60
                            // U/h.
                            ldcBasalRate = ldcBasalRate * (loTBR.Value.Percent / 100M);
                            // GarvoDor_15 only: 0.05 U/h at 10 % gives 0.005, which is shown as
                            // 0.00.
                            if (cDeviceImportHelper.ConvertMasterSoftwareVersion(poActiveDevice) == eGarvoDorVersion.GarvoDor_15 && ldcBasalRate < new decimal(0.01))
                            { // pump software version 2.32 delivers no basal below 0.01 U/h
                                ldcBasalRate = 0.00M;
                            }
                        }

                        poResult.BasalRateInUPerh = ldcBasalRate;

                        poResult.BasalRateDateTimeStart = ldtStartTimeOfCurrentBasalRate;

                        poResult.BasalRateDateTimeEnd = ldtEndTimeOfBasalRate;

                        poResult.IsTemporaryBasalRateRunning = lbTempBasalIsActive;
                    }
                }
                else
                {
                    // Not in run mode or pump off: the rate is cleared, while the program set
                    // above stays.
                    poResult.BasalRateInUPerh = null;
                }
            }
            else
            {
                // set to none: no values will be visible in treatmentoverview
                poResult.ActiveBasalrateProgramm = cLastValues.eBasalrateProgramms.None;
                poResult.BasalRateInUPerh = null;
            }
        }

        /// <summary>
        /// Latest fast, combi or extended bolus, regardless of source or running state.
        /// </summary>
        protected async Task ReadLastBolusEventAndIOB(
            cEventRepository poEventRepository, Guid poPatientId, cLastValues poResult)
        {
            var loResult = 
            await poEventRepository.GetLastByPatientIdAndType(
                                                              poPatientId,
                                                              null,
                                                              (int)eEventType.BolusFast, 
                                                              (int)eEventType.BolusCombiExtended, 
                                                              (int)eEventType.BolusExtended);

            if (loResult != null)
                poResult.BolusEvent = new cEventJSONCodec<cBolus>(loResult.ToEntity());
        }

        /// <summary>
        /// Main entry point: after the type-specific path fills the values, it adds the patient id,
        /// the last cloud sync result (null when the setting is unset, since the default is a null
        /// bool?) and the local time of the last client sync.
        /// </summary>
        public async Task<cLastValues> GetLastEventValues(Guid poPatientId)
        {
            cLastValues loLastValues;

            var loPatientType = await moUIPatientService.GetPatientType(poPatientId);

            if (loPatientType.IsPumpUser)
            {
                if (loPatientType.IsGarvodor)
                    loLastValues = await GetLastEventValuesGarvodor(poPatientId, loPatientType.ActiveDevice);
                else
                    loLastValues = await GetLastEventValuesPumpUser(poPatientId);
            }
            else
            {
                loLastValues = await GetLastEventValuesPenUser(poPatientId);
            }

            loLastValues.PatientId = poPatientId;

            loLastValues.IsLastCloudSyncSuccessful =
                await moUISettingsService.GetPatientSetting(cSettingKeys.ProfileSettings.Bool.IsLastCloudSyncSuccessful, poPatientId, default(bool?));

            loLastValues.CloudSyncDateTime = await GetLastClientSyncTimeStamp(poPatientId);

            return loLastValues;
        }
    }
}

/*
 * Serves a patient's bolus-calculator settings, bolus calculations, saved suggestions and
 * insulin-on-board (IoB) figures to the UI, using short-lived repositories built on the shared
 * storage service. Settings are a parent row plus three time-slot child lists (target BG,
 * correction factor, IC ratio), read and written by settings id. Each write has a private "Task"
 * body and a public wrapper that runs it through the transaction service, and composite writes
 * call the Task bodies directly. A calculation picks the slots matching the local time of day,
 * snaps two values to a grid and hands them to cBolusCalculator. IoB and the running-bolus check
 * read recent pump events, discard device boluses recorded before the latest reset-like event, and
 * evaluate what remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.BolusCalculator;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.Storage.Services;
using Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.Services.UIService
{
    public class cUIBolusCalcService : iUIBolusCalcService
    {
        /// <summary>
        /// Handed to every repository this class creates, and also supplies the connection-health
        /// task that the transaction wrapper receives.
        /// </summary>
        private iStorageService moStorageService;
        /// <summary>
        /// Used only by the public write wrappers, which pass it the matching private Task body as
        /// a delegate.
        /// </summary>
        private iTransactionService moTransactionService;

        public cUIBolusCalcService(iStorageService poStorageService, iTransactionService poTransactionService)
        {
            this.moStorageService = poStorageService;
            this.moTransactionService = poTransactionService;
        }

        #region BolusCalcSettings

        public Task<bool> IsBolusCalcSettingsAvailable(Guid poPatientId)
        {
            // Answers by patient id only, without loading the child lists.
            return new cPatientBolusCalcSettingsRepository(moStorageService).Exists(poPatientId);
        }

        public async Task<List<cBolusCalcSettingsTargetBG>> GetBolusCalcSettingsTargetBG(int piBolusCalcSettingId)
        {
            // The three list getters read child rows straight by settings id, with no check that
            // the parent row exists, and wrap each ORM row in its UI entity.
            return (await (new cPatientBolusCalcSettingsTargetBGRepository(moStorageService).GetByBolusCalcSettingId(piBolusCalcSettingId))).Select(loEntry => new cBolusCalcSettingsTargetBG(loEntry)).ToList();
        }

        public async Task<List<cBolusCalcSettingsCorrectionFactor>> GetBolusCalcSettingsCorrectionFactor(int piBoluscalcSettingId)
        {
            return (await (new cPatientBolusCalcSettingsCorrectionFactorRepository(moStorageService).GetByBolusCalcSettingId(piBoluscalcSettingId))).Select(loEntry => new cBolusCalcSettingsCorrectionFactor(loEntry)).ToList();
        }

        public async Task<List<cBolusCalcSettingsICRatio>> GetBolusCalcSettingsICRatio(int piBoluscalcSettingId)
        {
            return (await (new cPatientBolusCalcSettingsICRatioRepository(moStorageService).GetByBolusCalcSettingId(piBoluscalcSettingId))).Select(loEntry => new cBolusCalcSettingsICRatio(loEntry)).ToList();
        }

        public async Task<cBolusCalcSettings> GetBolusCalcSettings(Guid poPatientId)
        {
            var loBolusCalcSettingRepo = new cPatientBolusCalcSettingsRepository(moStorageService);
            var loSettings = await (loBolusCalcSettingRepo.GetByPatientId(poPatientId));
            // No settings row, or a row without an id, gives null; the Guid overload of
            // CalculateBolus turns that into "Err_NoBolusCalcSettings".
            if (loSettings == null || loSettings.Id == null)
            {
                return null;
            }

            // The parent id is the key for all three child tables, so each list is loaded with it
            // and the four parts are combined into one settings object.
            var liId = loSettings.Id.Value;
            var loTargetList = await (new cPatientBolusCalcSettingsTargetBGRepository(moStorageService).GetByBolusCalcSettingId(liId));
            var loCorrectionFactorList = await (new cPatientBolusCalcSettingsCorrectionFactorRepository(moStorageService).GetByBolusCalcSettingId(liId));
            var loICRatioList = await (new cPatientBolusCalcSettingsICRatioRepository(moStorageService).GetByBolusCalcSettingId(liId));

            return new cBolusCalcSettings(loSettings, loTargetList, loCorrectionFactorList, loICRatioList);
        }

        /// <summary>
        /// Returns the first entry, in list order, whose IsMatch accepts the time, so if slots
        /// overlap the earlier one wins; when nothing matches, the out value is default and the
        /// result is false.
        /// </summary>
        private static bool TryGetTimeSlotSetting<T>(List<T> poList, TimeSpan loLocalTimeNow, out T poEntity)
            where T : cBolusCalcTimeslotSetting
        {
            foreach (var loEntity in poList.Where(loEntity => loEntity.IsMatch(loLocalTimeNow)))
            {
                poEntity = loEntity;
                return true;
            }

            poEntity = default(T);
            return false;
        }

        private static cBolusCalcCurrentTimeslotSettings GetCurrentSettings(cBolusCalcSettings poBolusCalcSettings, TimeSpan poLocalTimeNow)
        {
            // Checks all three lookups before deciding, so every missing slot is reported; for
            // example, with no target BG and no IC ratio slot at this time, Errors holds
            // "Err_TargetBGSettingMissing" and "Err_ICRatioSettingMissing".
            List<string> loErrors = new List<string>();

            decimal ldTargetBGValueInMgPerDl;
            if (TryGetTimeSlotSetting(poBolusCalcSettings.TargetBGList, poLocalTimeNow, out cBolusCalcSettingsTargetBG loTargetBG))
            {
                ldTargetBGValueInMgPerDl = loTargetBG.TargetBGValueInMgPerDl;
            }
            else
            {
                loErrors.Add("Err_TargetBGSettingMissing");
                // The zero only satisfies definite assignment; on this path the failure result
                // below is returned and the value is never copied out.
                ldTargetBGValueInMgPerDl = 0;
            }

            decimal ldCorrectionFactorValueInMgPerDlPerU;
            if (TryGetTimeSlotSetting(poBolusCalcSettings.CorrectionFactorList, poLocalTimeNow, out cBolusCalcSettingsCorrectionFactor loCorrectionFactor))
            {
                ldCorrectionFactorValueInMgPerDlPerU = loCorrectionFactor.CorrectionFactorValueInMgPerDlPerU;
            }
            else
            {
                loErrors.Add("Err_CorrectionFactorSettingMissing");
                ldCorrectionFactorValueInMgPerDlPerU = 0;
            }

            decimal ldICRatioValueInGCarbs;
            if (TryGetTimeSlotSetting(poBolusCalcSettings.ICRatioList, poLocalTimeNow, out cBolusCalcSettingsICRatio loICRatio))
            {
                ldICRatioValueInGCarbs = loICRatio.ICRatioValueInGCarbs;
            }
            else
            {
                loErrors.Add("Err_ICRatioSettingMissing");
                ldICRatioValueInGCarbs = 0;
            }

            if (loErrors.Any())
            {
                // On failure only Errors, Succeeded and CurrentTime are filled, and the numeric
                // fields keep their defaults.
                return new cBolusCalcCurrentTimeslotSettings
                {
                    Errors = loErrors,
                    Succeeded = false,
                    CurrentTime = poLocalTimeNow,
                };
            }

            return new cBolusCalcCurrentTimeslotSettings
            {
                Succeeded = true,
                CurrentTime = poLocalTimeNow,
                CorrectionFactorValueInMgPerDlPerU = ldCorrectionFactorValueInMgPerDlPerU,
                ICRatioValueInGCarbs = ldICRatioValueInGCarbs,
                TargetBGValueInMgPerDl = ldTargetBGValueInMgPerDl,
            };
        }

        /// <summary>
        /// Truncate the settings of a patient
        /// </summary>
        public async Task<int> DeleteBolusCalcSettingsTask(Guid poPatientId)
        {
            // Body of DeleteBolusCalcSettings, also called inside SetBolusCalcSettingsTask; it
            // runs in whatever transaction its caller opened.
            var loBolusCalcSettingRepo = new cPatientBolusCalcSettingsRepository(moStorageService);
            var loSettings = await (loBolusCalcSettingRepo.GetByPatientId(poPatientId));
            if (loSettings == null)
            {
                // A patient without settings deletes nothing and reports 0.
                return 0;
            }

            var liId = loSettings.Id.Value;
            // The three child tables are cleared by settings id before the parent row goes, so no
            // child rows stay keyed to a removed id.
            await (new cPatientBolusCalcSettingsTargetBGRepository(moStorageService).DeleteByBolusCalcSettingId(liId));
            await (new cPatientBolusCalcSettingsCorrectionFactorRepository(moStorageService).DeleteByBolusCalcSettingId(liId));
            await (new cPatientBolusCalcSettingsICRatioRepository(moStorageService).DeleteByBolusCalcSettingId(liId));
            // The returned count is whatever DeleteByID reports for the parent row alone; child
            // deletions aren't added in.
            return await (loBolusCalcSettingRepo.DeleteByID(liId));
        }

        /// <summary>
        /// Truncate the settings of a patient
        /// </summary>
        public async Task<int> DeleteBolusCalcSettings(Guid poPatientId)
        {
            // Runs the delete body as one unit through the transaction service, with the
            // connection-health task passed alongside.
            return await moTransactionService.DoTransactionAsync(moStorageService.GetAsyncConnectionHealthAsync(), () => DeleteBolusCalcSettingsTask(poPatientId));
        }

        private async Task<int> SetBolusCalcSettingsTask(cBolusCalcSettings poBolusCalcSettings)
        {
            // Settings without an id are treated as new: any existing settings for the patient are
            // removed first, so one call replaces the whole set.
            var loROWSettings = poBolusCalcSettings.ToORM();
            if (!loROWSettings.Id.HasValue)
            {
                await DeleteBolusCalcSettingsTask(poBolusCalcSettings.PatientId);
            }

            var loBolusCalcSettingRepo = new cPatientBolusCalcSettingsRepository(moStorageService);
            // SetSettings yields the id the child rows are written under; for new settings that's
            // the id just stored.
            var liId = await (loBolusCalcSettingRepo.SetSettings(loROWSettings));

            var loTargetBGRepo = new cPatientBolusCalcSettingsTargetBGRepository(moStorageService);
            // Every child list is first cleared for this id and then rewritten entry by entry, so
            // the stored lists end up equal to the given ones; a null list leaves that table empty
            // for the id.
            await (loTargetBGRepo.DeleteByBolusCalcSettingId(liId));
            if (poBolusCalcSettings.TargetBGList != null)
            {
                foreach (var loEntity in poBolusCalcSettings.TargetBGList)
                {
                    await (loTargetBGRepo.SetSettings(loEntity.ToORM(liId)));
                }
            }

            var loCorrectionFactorRepo = new cPatientBolusCalcSettingsCorrectionFactorRepository(moStorageService);
            await (loCorrectionFactorRepo.DeleteByBolusCalcSettingId(liId));
            if (poBolusCalcSettings.CorrectionFactorList != null)
            {
                foreach (var loEntity in poBolusCalcSettings.CorrectionFactorList)
                {
                    await (loCorrectionFactorRepo.SetSettings(loEntity.ToORM(liId)));
                }
            }

            var loICRatioRepo = new cPatientBolusCalcSettingsICRatioRepository(moStorageService);
            await (loICRatioRepo.DeleteByBolusCalcSettingId(liId));
            if (poBolusCalcSettings.ICRatioList != null)
            {
                foreach (var loEntity in poBolusCalcSettings.ICRatioList)
                {
                    await (loICRatioRepo.SetSettings(loEntity.ToORM(liId)));
                }
            }

            return liId;
        }

        public async Task<int> SetBolusCalcSettings(cBolusCalcSettings poBolusCalcSettings)
        {
            // One transaction covers the parent write and all three child rewrites.
            return await moTransactionService.DoTransactionAsync(moStorageService.GetAsyncConnectionHealthAsync(), () => SetBolusCalcSettingsTask(poBolusCalcSettings));
        }

        /// <summary>
        /// The three single-list setters below use the same clear-then-insert pattern as the full
        /// save, for one child table at a time, and trust the caller's settings id.
        /// </summary>
        private async Task SetBolusCalcSettingsTargetBGTask(int piBolusCalcSettingId, IEnumerable<cBolusCalcSettingsTargetBG> poTargetBGList)
        {
            var loTargetBGRepo = new cPatientBolusCalcSettingsTargetBGRepository(moStorageService);
            await (loTargetBGRepo.DeleteByBolusCalcSettingId(piBolusCalcSettingId));
            if (poTargetBGList != null)
            {
                foreach (var loEntity in poTargetBGList)
                {
                    await (loTargetBGRepo.SetSettings(loEntity.ToORM(piBolusCalcSettingId)));
                }
            }
        }

        public async Task SetBolusCalcSettingsTargetBG(int piBolusCalcSettingId, IEnumerable<cBolusCalcSettingsTargetBG> poTargetBGList)
        {
            // A null list inside the transaction only clears the target BG rows of that settings
            // id.
            await moTransactionService.DoTransactionAsync(moStorageService.GetAsyncConnectionHealthAsync(), () => SetBolusCalcSettingsTargetBGTask(piBolusCalcSettingId, poTargetBGList));
        }

        private async Task SetBolusCalcSettingsCorrectionFactorTask(int piBolusCalcSettingId, IEnumerable<cBolusCalcSettingsCorrectionFactor> poCorrectionFactorList)
        {
            var loCorrectionFactorRepo = new cPatientBolusCalcSettingsCorrectionFactorRepository(moStorageService);
            await (loCorrectionFactorRepo.DeleteByBolusCalcSettingId(piBolusCalcSettingId));
            if (poCorrectionFactorList != null)
            {
                foreach (var loEntity in poCorrectionFactorList)
                {
                    await (loCorrectionFactorRepo.SetSettings(loEntity.ToORM(piBolusCalcSettingId)));
                }
            }
        }

        public async Task SetBolusCalcSettingsCorrectionFactor(int piBolusCalcSettingId, IEnumerable<cBolusCalcSettingsCorrectionFactor> poCorrectionFactorList)
        {
            await moTransactionService.DoTransactionAsync(moStorageService.GetAsyncConnectionHealthAsync(), () => SetBolusCalcSettingsCorrectionFactorTask(piBolusCalcSettingId, poCorrectionFactorList));
        }

        private async Task SetBolusCalcSettingsICRatioTask(int piBolusCalcSettingId, IEnumerable<cBolusCalcSettingsICRatio> poICRatioList)
        {
            var loICRatioRepo = new cPatientBolusCalcSettingsICRatioRepository(moStorageService);
            await (loICRatioRepo.DeleteByBolusCalcSettingId(piBolusCalcSettingId));
            if (poICRatioList != null)
            {
                foreach (var loEntity in poICRatioList)
                {
                    await (loICRatioRepo.SetSettings(loEntity.ToORM(piBolusCalcSettingId)));
                }
            }
        }

        public async Task SetBolusCalcSettingsICRatio(int piBolusCalcSettingId, IEnumerable<cBolusCalcSettingsICRatio> poICRatioList)
        {
            await moTransactionService.DoTransactionAsync(moStorageService.GetAsyncConnectionHealthAsync(), () => SetBolusCalcSettingsICRatioTask(piBolusCalcSettingId, poICRatioList));
        }
        #endregion

        #region BolusCalc

        /// <summary>
        /// Snaps a value to the grid lower + k·step, accepting up to one step outside [lower,
        /// upper] and throwing outside that; example lower 3.9, step 0.1, value 5.47: distance
        /// 1.57, 15 whole steps give 1.5, the remainder 0.07 beats the 0.03 left to the next step,
        /// so 1.6 + 3.9 = 5.5.
        /// </summary>
        private static decimal SelectNearest(decimal pdValue, decimal pdLower, decimal pdUpper, decimal pdStepSize)
        {
            if (pdValue < (pdLower - pdStepSize) || pdValue > (pdUpper + pdStepSize))
            {
                var lsMessage = $"must be in range of [{(pdLower - pdStepSize)}, {(pdUpper + pdStepSize)}]";
                throw new ArgumentOutOfRangeException(nameof(pdValue), pdValue, lsMessage);
            }

            var ldDistance = pdValue - pdLower;
            // The cast truncates toward zero, and in the rounding test below an exact half step
            // keeps the lower point because it requires strictly greater.
            var liSteps = (int)(ldDistance / pdStepSize);
            var ldFloor = pdStepSize * liSteps;
            if ((ldDistance - ldFloor) > (ldFloor + pdStepSize - ldDistance))
            {
                ldFloor += pdStepSize;
            }

            // The result isn't clamped: 3.8 with lower 3.9 and step 0.1 has distance -0.1, floor
            // -0.1, and returns 3.8.
            return ldFloor + pdLower;
        }

        /// <summary>
        /// Settings are stored in mg/dL; for the molarity unit the value is converted, snapped to
        /// 0.1 steps in 3.9–11.1, and converted back, otherwise it is snapped to whole mg/dL in
        /// 70–200, and anything beyond one step outside the range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private decimal GetAdjustedTargetBGValueInMgPerDl(decimal pdCurrentValue, eBloodGlucoseUnit peCurrentBloodGlucoseUnit)
        {
            if (peCurrentBloodGlucoseUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                return cBGValueConverter.ConvertToMgDL(SelectNearest(cBGValueConverter.ConvertFromMgDL(pdCurrentValue, peCurrentBloodGlucoseUnit), 3.9m, 11.1m, 0.1m), eBloodGlucoseUnit.BasedOnMolarity);
            }
            else
            {
                return SelectNearest(pdCurrentValue, 70m, 200m, 1m);
            }
        }

        /// <summary>
        /// Same scheme as the target BG, with ranges 0.1–22.2 in 0.1 steps for molarity and 2–400
        /// in steps of 1 for mg/dL; for example, 401.4 mg/dL lies within one step, has distance
        /// 399.4 and 399 whole steps, and returns 401.
        /// </summary>
        private decimal GetAdjustedCorrectionFactorValueInMgPerDl(decimal pdCurrentValue, eBloodGlucoseUnit peCurrentBloodGlucoseUnit)
        {
            if (peCurrentBloodGlucoseUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                return cBGValueConverter.ConvertToMgDL(SelectNearest(cBGValueConverter.ConvertFromMgDL(pdCurrentValue, peCurrentBloodGlucoseUnit), 0.1m, 22.2m, 0.1m), eBloodGlucoseUnit.BasedOnMolarity);
            }
            else
            {
                return SelectNearest(pdCurrentValue, 2m, 400m, 1m);
            }
        }

        /// <summary>
        /// Synchronous core used by the Guid overload; it can also be called with settings that
        /// were never stored.
        /// </summary>
        public cBolusCalcResult CalculateBolus(cBolusCalcSettings poBolusCalcSettings, eBloodGlucoseUnit peCurrentBloodGlucoseUnit, decimal? piBloodGlucoseInMgDL, decimal? pdCarbsInG, decimal? pdIoBInU)
        {
            cBolusCalcResult loResult = new cBolusCalcResult();

            //GetCurrentSettings
            DateTime ldtTime = DateTime.Now;
            // Local wall-clock time is stored on the result, and only its time of day selects the
            // slots.
            loResult.DateTimeLocal = ldtTime;
            loResult.BolusCalcSettings = poBolusCalcSettings;

            var loCurrentSettings = GetCurrentSettings(poBolusCalcSettings, ldtTime.TimeOfDay);
            loResult.CurrentTimeslotSettings = loCurrentSettings;
            // Missing slots end the calculation here, with the slot errors copied into the result
            // and the calculator never built.
            if (!loCurrentSettings.Succeeded)
            {
                loResult.CalculationSucceeded = false;
                loResult.Errors = loCurrentSettings.Errors;
                return loResult;
            }

            // Snapping happens in the unit the user sees; an out-of-range stored value throws from
            // here, since this method catches nothing.
            var ldTargetBGValueInMgPerDl = GetAdjustedTargetBGValueInMgPerDl(loCurrentSettings.TargetBGValueInMgPerDl, peCurrentBloodGlucoseUnit);
            var ldCorrectionFactorValueInMgPerDlPerU = GetAdjustedCorrectionFactorValueInMgPerDl(loCurrentSettings.CorrectionFactorValueInMgPerDlPerU, peCurrentBloodGlucoseUnit);

            // The IC ratio is passed on unsnapped, and the entered readings and IoB go in as
            // given, null included.
            var loCalc = new cBolusCalculator(
                ldTargetBGValueInMgPerDl,
                ldCorrectionFactorValueInMgPerDlPerU,
                loCurrentSettings.ICRatioValueInGCarbs,
                peCurrentBloodGlucoseUnit)
            {
                EnteredBloodGlucose = piBloodGlucoseInMgDL,
                EnteredCarbs = pdCarbsInG,
                IOB = pdIoBInU,
            };

            var loCalcResult = loCalc.calculateBolus();

            // Only the calculator's outcome fields are copied, and the selected slot values stay
            // in CurrentTimeslotSettings.
            loResult.CalculationSucceeded = loCalcResult.CalculationSucceeded;
            loResult.CalculatedBolusSum = loCalcResult.CalculatedBolusSum;
            loResult.CalculatedCorrectionBolus = loCalcResult.CalculatedCorrectionBolus;
            loResult.CalculatedMealBolus = loCalcResult.CalculatedMealBolus;
            loResult.Errors = loCalcResult.Errors;
            loResult.Warnings = loCalcResult.Warnings;

            return loResult;
        }

        public async Task<cBolusCalcResult> CalculateBolus(Guid poPatientId, eBloodGlucoseUnit peCurrentBGUnit, decimal? piBloodGlucoseInMgDL, decimal? pdCarbsInG, decimal? pdIoBInU)
        {
            // The stored settings are loaded with their child lists and then passed to the
            // synchronous overload.
            var loBolusCalcSettings = await GetBolusCalcSettings(poPatientId);
            if (loBolusCalcSettings == null)
            {
                cBolusCalcResult loResult = new cBolusCalcResult();
                loResult.CalculationSucceeded = false;
                loResult.Errors = new List<string>(new string[] { "Err_NoBolusCalcSettings" });
                return loResult;
            }

            return CalculateBolus(loBolusCalcSettings, peCurrentBGUnit, piBloodGlucoseInMgDL, pdCarbsInG, pdIoBInU);
        }

        protected async Task<int> SaveBolusTask(Guid poPatientId, cBolusCalcSuggestion poSuggestion)
        {
            var loRepo = new cPatientBolusCalcSuggestionsRepository(moStorageService);
            // All earlier suggestions of the patient are deleted before inserting, so the patient
            // keeps only the one stored by this call.
            await loRepo.DeleteByPatientId(poPatientId);

            // No id is passed to ToORM, and the key comes from InsertAutoIncrement.
            var loSuggestion = poSuggestion.ToORM(null, poPatientId);
            var liId = await loRepo.InsertAutoIncrement(loSuggestion);
            return liId;
        }

        public async Task<int> SaveBolus(Guid poPatientId, cBolusCalcSuggestion poSuggestion)
        {
            return await moTransactionService.DoTransactionAsync(moStorageService.GetAsyncConnectionHealthAsync(), () => SaveBolusTask(poPatientId, poSuggestion));
        }

        public async Task<List<cBolusCalcSuggestion>> GetLastBolusCalcSuggestion(Guid poPatientId)
        {
            // Queries the patient's suggestion rows, passing TimeStamp as the ordering key plus a
            // flag and the count 1, and wraps each returned row.
            var loSuggestions = await (new cPatientBolusCalcSuggestionsRepository(moStorageService).Get(loRow => loRow.PatientId == poPatientId, loRow => loRow.TimeStamp, true, 1));
            return loSuggestions.Select(loSuggestion => new cBolusCalcSuggestion(loSuggestion)).ToList();
        }

        protected async Task<int?> GetDurationInsulinActivityInMinutes(Guid poPatientId)
        {
            var loBolusCalcSettings = await (new cPatientBolusCalcSettingsRepository(moStorageService).GetByPatientId(poPatientId));
            // Null when the patient has no settings row.
            return loBolusCalcSettings?.DurationOfInsulinActivityInMinutes;
        }

        /// <summary>
        /// Gives the insulin still active from one bolus event; an event type outside the three
        /// cases falls out of the switch, and any exception is logged, so either way the result is
        /// null.
        /// </summary>
        protected decimal? CalculateIoB(int piInsulinActivityInMin, cEventJSONCodec<cBolus> poBolusEvent)
        {
            try
            {
                // The calculator takes its duration in seconds: 180 minutes becomes 10800.
                var loIOBCalc = new cIOBCalculator(piInsulinActivityInMin * 60);

                switch (poBolusEvent.EventTypeId)
                {
                    case (int)eEventType.BolusFast:
                        var ldtSpanSinceBolus = DateTime.Now - poBolusEvent.EventDateTimeLocal;
                        // Whole seconds since the bolus, truncated: 90.7 s becomes 90.
                        var liSecondsSinceBolus = (int)(ldtSpanSinceBolus.Ticks / TimeSpan.TicksPerSecond);
                        return loIOBCalc.calculateFromBolus(poBolusEvent.Value.AmountOfImmediateBolusInU, liSecondsSinceBolus);
                    case (int)eEventType.BolusCombiExtended:
                        // Extended and combined boluses go in with their start converted to UTC
                        // and their duration in seconds, not an elapsed time.
                        return loIOBCalc.calculateFromCombinedBolus(poBolusEvent.Value.AmountOfImmediateBolusInU, poBolusEvent.Value.AmountOfExtendedBolusInU, poBolusEvent.EventDateTimeLocal.ToUniversalTime(), poBolusEvent.Value.DurationInMin * 60);
                    case (int)eEventType.BolusExtended:
                        return loIOBCalc.calculateFromExtendedBolus(poBolusEvent.Value.AmountOfExtendedBolusInU, poBolusEvent.EventDateTimeLocal.ToUniversalTime(), poBolusEvent.Value.DurationInMin * 60);
                }
            }
            catch (Exception ex)
            {
                cLogger.LogException(this, ex);
            }

            return null;
        }

        /// <summary>
        /// Checks whether the time delta of the last import of the active device
        /// is bigger than 10 minutes
        /// </summary>
        private async Task<bool> TimeGapOfLastImportTooBig(Guid poPatientId)
        {
            var loDeviceResult = await new cPatientDeviceRepository(moStorageService).TryGetActiveDevice(poPatientId);
            // A missing active device, or one with no last import id, counts as no gap.
            if (loDeviceResult.Success && loDeviceResult.Result.LastDeviceImportId != null)
            {
                var loUploadResult = await (new cDeviceUploadRepository(moStorageService).TryGetByIDUnique(loDeviceResult.Result.LastDeviceImportId.Value));
                // The size of the delta counts, not its sign: -700 and 700 both exceed 600 seconds
                // (10 minutes) and give true.
                if (loUploadResult.Success && Math.Abs(loUploadResult.Result.TimeDeltaInSeconds) > 600)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the calculated IoB of a patient
        /// </summary>
        public async Task<decimal?> CalculateIoB(Guid poPatientId)
        {
            // When the last import's clock delta is over 10 minutes, no IoB is reported at all.
            if (await TimeGapOfLastImportTooBig(poPatientId))
            {
                return null;
            }

            var ldtMax = DateTime.Now;
            // The look-back window is six hours of local time, converted to UTC for the event
            // query.
            var ldtMin = ldtMax.AddHours(-6);
            var ldtMinUTC = ldtMin.ToUniversalTime();

            var loSettings = await (new cPatientBolusCalcSettingsRepository(moStorageService).GetByPatientId(poPatientId));
            // When the lookup yields no duration, 180 minutes is used.
            var liInsulinActivityInMin = loSettings?.DurationOfInsulinActivityInMinutes ?? 180;

            var loRep = new cEventRepository(moStorageService);

            var ldtMaxTime = TimeSpan.FromMinutes(10);
            // Treats a time-change event as a reset when the time it carries, placed on the
            // event's own date, is more than 10 minutes from the event's local time: event at
            // 10:00 carrying 10:05 is not, carrying 10:20 is.
            var loTimeExceeds10MinuesFunc = new Func<cEventJSONCodec<cTimeChanged>, bool>(loTimeChangedEvent =>
            {
                var loTimeChanged = loTimeChangedEvent.Value;
                var ldtTime = loTimeChangedEvent.EventDateTimeLocal;
                var ldtSource = new DateTime(ldtTime.Year, ldtTime.Month, ldtTime.Day, loTimeChanged.Hour, loTimeChanged.Minute, loTimeChanged.Second);
                return (ldtSource - ldtTime).Duration() > ldtMaxTime;
            });

            int[] laEventTypes = new int[]
            {
                (int)eEventType.PumpAlarm,
                (int)eEventType.SystemBootUp,
                (int)eEventType.TimeChanged,
            };

            // Candidate reset events are the patient's pump alarms, boot-ups and time changes from
            // the last six hours.
            var loResult = await loRep.Get(
                loRow => loRow.PatientId == poPatientId
                && laEventTypes.Contains(loRow.EventTypeId)
                && loRow.EventDateTimeUTC > ldtMinUTC
            );
            // Only alarms keyed "AlarmReusableError", every boot-up and large time changes count;
            // the highest IndexOnDevice among them is the reset point, and LINQ Max on nullable
            // values gives null when none qualify.
            uint? liMaxIndexForReset = loResult.Where(loEvent =>
            {
                if (loEvent.EventTypeId == (int)eEventType.PumpAlarm)
                {
                    var loAlarmUserEvent = new cEventJSONCodec<cFormattedText>(loEvent.ToEntity());
                    if (loAlarmUserEvent.Value.Key == "AlarmReusableError")
                    {
                        return true;
                    }
                }
                else if (loEvent.EventTypeId == (int)eEventType.SystemBootUp)
                {
                    return true;
                }
                else if (loEvent.EventTypeId == (int)eEventType.TimeChanged)
                {
                    var loTimeChangedEvent = new cEventJSONCodec<cTimeChanged>(loEvent.ToEntity());
                    return loTimeExceeds10MinuesFunc(loTimeChangedEvent);
                }

                return false;
            }).Max(loEvent => loEvent.IndexOnDevice);

            int[] laBolusEventTypes = new int[]
                {
                    (int)eEventType.BolusFast,
                    (int)eEventType.BolusCombiExtended,
                    (int)eEventType.BolusExtended,
                };
            // Bolus rows are fetched without a time bound and with NotForIOB false; the six-hour
            // cut comes later, after decoding.
            var loBolusCandidates = await loRep.Get(
                loRow => loRow.PatientId == poPatientId
                && laBolusEventTypes.Contains(loRow.EventTypeId)
                && loRow.NotForIOB == false
            );

            var loReducedResult = loBolusCandidates.Where(loEvent =>
            {
                // Manual entries are kept whatever the reset point is, because the device index
                // filter only applies to device events.
                if (loEvent.EventSourceIsManualEntry == true)
                {
                    return true;
                }
                else if (liMaxIndexForReset.HasValue)
                {
                    var liIndex = loEvent.IndexOnDevice;
                    // In effect a device bolus survives only with a non-null index strictly above
                    // the reset index; index 42 with reset 42 is dropped, 43 is kept.
                    return liIndex.GetValueOrDefault() > liMaxIndexForReset.GetValueOrDefault() && liIndex.HasValue && liMaxIndexForReset.HasValue;
                }
                else
                {
                    return true; // Accept the bolus, no automatic entry reset was found
                }
            });

            var loBolusEvents = loReducedResult
                .Select(loEvent => new cEventJSONCodec<cBolus>(loEvent.ToEntity()))
                .Where(x => x.EventDateTimeLocal.AddMinutes(x.Value.DurationInMin) > ldtMin).ToList();

            var loIoBList = loBolusEvents
                .Select(loBolusEvent => CalculateIoB(liInsulinActivityInMin, loBolusEvent))
                .ToList();
            // One bolus whose IoB can't be computed makes the whole total null rather than a
            // partial sum.
            if (loIoBList.Any(ldIoB => ldIoB == null))
            {
                return null;
            }

            // Cast unboxes the now non-null values; with no qualifying boluses the sum is 0, not
            // null.
            var lfIoB = loIoBList
                .Cast<decimal>()
                .Sum();

            return lfIoB;
        }

        /// <summary>
        /// Returns true, if the patient has pump events of type extended bolus or combined bolus with extended parts, retrieved
        /// via the importer service.
        /// </summary>
        public async Task<bool?> IsExtendedBolusRunning(Guid poPatientId, bool pbOnlyFastRunningBolus)
        {
            // Repeats the reset detection and bolus filtering of CalculateIoB, but without the
            // import time-gap check and without computing any IoB.
            var ldtMax = DateTime.Now;
            var ldtMin = ldtMax.AddHours(-6);
            var ldtMinUTC = ldtMin.ToUniversalTime();

            var loRep = new cEventRepository(moStorageService);

            var ldtMaxTime = TimeSpan.FromMinutes(10);
            var loTimeExceeds10MinuesFunc = new Func<cEventJSONCodec<cTimeChanged>, bool>(loTimeChangedEvent =>
            {
                var loTimeChanged = loTimeChangedEvent.Value;
                var ldtTime = loTimeChangedEvent.EventDateTimeLocal;
                var ldtSource = new DateTime(ldtTime.Year, ldtTime.Month, ldtTime.Day, loTimeChanged.Hour, loTimeChanged.Minute, loTimeChanged.Second);
                return (ldtSource - ldtTime).Duration() > ldtMaxTime;
            });

            int[] laEventTypes = new int[]
            {
                (int)eEventType.PumpAlarm,
                (int)eEventType.SystemBootUp,
                (int)eEventType.TimeChanged,
            };
            var loResult = await loRep.Get(
                loRow => loRow.PatientId == poPatientId
                && laEventTypes.Contains(loRow.EventTypeId)
                && loRow.EventDateTimeUTC > ldtMinUTC
            );
            uint? liMaxIndexForReset = loResult.Where(loEvent =>
            {
                if (loEvent.EventTypeId == (int)eEventType.PumpAlarm)
                {
                    var loAlarmUserEvent = new cEventJSONCodec<cFormattedText>(loEvent.ToEntity());
                    if (loAlarmUserEvent.Value.Key == "AlarmReusableError")
                    {
                        return true;
                    }
                }
                else if (loEvent.EventTypeId == (int)eEventType.SystemBootUp)
                {
                    return true;
                }
                else if (loEvent.EventTypeId == (int)eEventType.TimeChanged)
                {
                    var loTimeChangedEvent = new cEventJSONCodec<cTimeChanged>(loEvent.ToEntity());
                    return loTimeExceeds10MinuesFunc(loTimeChangedEvent);
                }

                return false;
            }).Max(loEvent => loEvent.IndexOnDevice);

            int[] laBolusEventTypes = new int[]
                {
                    (int)eEventType.BolusFast,
                    (int)eEventType.BolusCombiExtended,
                    (int)eEventType.BolusExtended,
                };
            var loBolusCandidates = await loRep.Get(
                loRow => loRow.PatientId == poPatientId
                && laBolusEventTypes.Contains(loRow.EventTypeId)
                && loRow.NotForIOB == false
            );

            var loReducedResult = loBolusCandidates.Where(loEvent =>
            {
                if (loEvent.EventSourceIsManualEntry == true)
                {
                    return true;
                }
                else if (liMaxIndexForReset.HasValue)
                {
                    var liIndex = loEvent.IndexOnDevice;
                    return liIndex.GetValueOrDefault() > liMaxIndexForReset.GetValueOrDefault() && liIndex.HasValue && liMaxIndexForReset.HasValue;
                }
                else
                {
                    return true; // Accept the bolus, no automatic entry reset was found
                }
            });

            var loBolusEvents = loReducedResult
                .Select(loEvent => new cEventJSONCodec<cBolus>(loEvent.ToEntity()))
                .Where(x => x.EventDateTimeLocal.AddMinutes(x.Value.DurationInMin) > ldtMin);

            // With the flag set, only boluses marked IsFastRunningInsulinBolus are considered.
            if (pbOnlyFastRunningBolus)
            {
                loBolusEvents = loBolusEvents.Where(x => x.Value.IsFastRunningInsulinBolus);
            }

            // Only combined or extended boluses can count as running: combined needs more than 1 s
            // left before its end, extended more than 2 s, and a fast bolus never does.
            var lbIsExtendedBolusRunning = loBolusEvents.Any(x =>
            {
                TimeSpan ts = x.EventDateTimeLocal.AddMinutes(x.Value.DurationInMin) - DateTime.Now;
                if (x.EventTypeId == (int)eEventType.BolusCombiExtended)
                {
                    return ts > TimeSpan.FromSeconds(1);
                }
                else if (x.EventTypeId == (int)eEventType.BolusExtended)
                {
                    return ts > TimeSpan.FromSeconds(2);
                }
                return false;
            });

            // This method always returns true or false and never null.
            return lbIsExtendedBolusRunning;
        }
        #endregion

        #region Migration
        /// <summary>
        /// Stop all existing bolus calculator suggestions
        /// </summary>
        public async Task SetUseBolusCalcToFalseForAllPatients()
        {
            cPatientBolusCalcSettingsRepository loRepo = new cPatientBolusCalcSettingsRepository(moStorageService);
            List<cPatientBolusCalcSettings> loBolusCalcSettingList = await loRepo.GetAll();
            // No rows, or a null list, means nothing to update.
            if (loBolusCalcSettingList == null || !loBolusCalcSettingList.Any())
            {
                return;
            }

            for (int i = 0; i < loBolusCalcSettingList.Count; i++)
            {
                // Each settings row gets UseSuggestedBolus cleared and is updated on its own, with
                // no transaction wrapper, so a failure partway leaves the earlier rows already
                // changed.
                loBolusCalcSettingList.ElementAt(i).UseSuggestedBolus = false;
                await loRepo.Update(loBolusCalcSettingList.ElementAt(i));
            }
        }
        #endregion
    }
}

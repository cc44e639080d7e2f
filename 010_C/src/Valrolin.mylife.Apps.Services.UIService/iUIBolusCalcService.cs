using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.Services.UIService
{
    /// <summary>
    /// Bolus calculator entry point for the UI. It covers stored settings, the calculation itself,
    /// saved suggestions, IoB and the extended-bolus check. The per-table setters need an existing
    /// BolusCalcSettings_ID, so SetBolusCalcSettings has to run first when settings are created.
    /// Each per-table setter replaces the whole list for that id, so callers must pass the full
    /// list, not only the changed rows. The settings overload of CalculateBolus is synchronous and
    /// can be used by code that already holds a cBolusCalcSettings. IsExtendedBolusRunning returns
    /// a nullable bool where null means error, so callers must handle three outcomes and not read
    /// null as false.
    /// </summary>
    public interface iUIBolusCalcService
    {
        /// <summary>
        /// Returns if a BolusCalcSetting entry is available for a certain Patient
        /// </summary>
        /// <param name="poPatientId">PatientId</param>
        /// <returns></returns>
        Task<bool> IsBolusCalcSettingsAvailable(Guid poPatientId);

        /// <summary>
        /// Get all BolusCalcSetting_TargetBG entries for the given BolusCalcSettings_ID
        /// </summary>
        /// <param name="piBoluscalcSettingId">BolusCalcSettings_ID</param>
        /// <returns>List of cBolusCalcSettingsTargetBG</returns>
        Task<List<cBolusCalcSettingsTargetBG>> GetBolusCalcSettingsTargetBG(int piBoluscalcSettingId);

        /// <summary>
        /// Get all BolusCalcSetting_CorrectionFactor entries for the given BolusCalcSettings_ID
        /// </summary>
        /// <param name="piBoluscalcSettingId">BolusCalcSettings_ID</param>
        /// <returns>List of cBolusCalcSettingsCorrectionFactor</returns>
        Task<List<cBolusCalcSettingsCorrectionFactor>> GetBolusCalcSettingsCorrectionFactor(int piBoluscalcSettingId);

        /// <summary>
        /// Get all BolusCalcSetting_ICRatio entries for the given BolusCalcSettings_ID
        /// </summary>
        /// <param name="piBoluscalcSettingId">BolusCalcSettings_ID</param>
        /// <returns>List of cBolusCalcSettingsICRatio</returns>
        Task<List<cBolusCalcSettingsICRatio>> GetBolusCalcSettingsICRatio(int piBoluscalcSettingId);

        /// <summary>
        /// Get a BolusCalcSetting and the corresponding BolusCalcSetting_TargetBG, BolusCalcSettingCorrectionFactor and BolusCalcSetting_ICRatio for the given PatientId
        /// </summary>
        /// <param name="poPatientId">PatientId</param>
        /// <returns>cBolusCalcSettings</returns>
        Task<cBolusCalcSettings> GetBolusCalcSettings(Guid poPatientId);

        /// <summary>
        /// Delete the BolusCalcSettings, all the related entries in the BolusCalcTargetBG, BolusCalcCorrectionFactor and BolusCalcICRatio table and set the UseBolusCalc to false
        /// for PatientId = @poPatientId.
        /// </summary>
        /// <param name="poPatientId">PatientId</param>
        /// <returns>Number of deleted entries.</returns>
        Task<int> DeleteBolusCalcSettings(Guid poPatientId);

        /// <summary>
        /// Insert or update a certain BolusCalcSettings.
        /// This function also sets the UseBolusCalc flag of the PatientProfile to true.
        /// </summary>
        /// <param name="poBolusCalcSettings">BolusCalcSettings</param>
        /// <returns>rows affected</returns>
        Task<int> SetBolusCalcSettings(cBolusCalcSettings poBolusCalcSettings);

        /// <summary>
        /// Delete all current BolusCalcSettingsTargetBG and insert the given BolusCalcSetingsTargetBG for the given BolusCalcSettingsId.
        /// Important: The BolusCalcSettings_ID must already exists in the BolusCalcSettings table!
        /// </summary>
        /// <param name="piBolusCalcSettingId">BolusCalcSettings_ID</param>
        /// <param name="poTargetBGList">List of BolusCalcSettingsTargetBG</param>
        /// <returns></returns>
        Task SetBolusCalcSettingsTargetBG(int piBolusCalcSettingId, IEnumerable<cBolusCalcSettingsTargetBG> poTargetBGList);

        /// <summary>
        /// Delete all current BolusCalcSettingsCorrectionFactor and insert the given BolusCalcSetingsCorrectionFactor for the given BolusCalcSettingsId.
        /// Important: The BolusCalcSettings_ID must already exists in the BolusCalcSettings table!
        /// </summary>
        /// <param name="piBolusCalcSettingId">BolusCalcSettings_ID</param>
        /// <param name="poCorrectionFactorList">List of cBolusCalcSettingsCorrectionFactor</param>
        /// <returns></returns>
        Task SetBolusCalcSettingsCorrectionFactor(int piBolusCalcSettingId, IEnumerable<cBolusCalcSettingsCorrectionFactor> poCorrectionFactorList);

        /// <summary>
        /// Delete all current BolusCalSettingsICRatio and insert the given BolusCalcSettingsICRatio for the given BolusCalcSettingsId.
        /// Important: The BolusCalcSettings_Id must already exist in the BolusCalcSettings table!
        /// </summary>
        /// <param name="piBolusCalcSettingId">BolusCalcSettings_Id</param>
        /// <param name="poICRatioList">List of cBolusCalcSettingsICRatio</param>
        /// <returns></returns>
        Task SetBolusCalcSettingsICRatio(int piBolusCalcSettingId, IEnumerable<cBolusCalcSettingsICRatio> poICRatioList);

        /// <summary>
        /// Sets the UseBolusCalc flag to false for all patients.
        /// </summary>
        /// <returns></returns>
        Task SetUseBolusCalcToFalseForAllPatients();

        /// <summary>
        /// Calculates the bolus.
        /// </summary>
        /// <param name="poBolusCalcSettings">settings.</param>
        /// <param name="peCurrentBloodGlucoseUnit">CurrentBloodGlucoseUnit.</param>
        /// <param name="pdBloodGlucoseInMgDL">blood glucose.</param>
        /// <param name="pdCarbsInG">carbs.</param>
        /// <param name="pdIoBInU">IoB.</param>
        /// <returns>cBolusCalcResult.</returns>
        cBolusCalcResult CalculateBolus(cBolusCalcSettings poBolusCalcSettings, eBloodGlucoseUnit peCurrentBloodGlucoseUnit, decimal? pdBloodGlucoseInMgDL, decimal? pdCarbsInG, decimal? pdIoBInU);

        /// <summary>
        /// Async counterpart of CalculateBolus that identifies the settings by patient id instead
        /// of taking a cBolusCalcSettings. The unit and the three nullable inputs mean the same as
        /// in the overload above.
        /// </summary>
        Task<cBolusCalcResult> CalculateBolus(Guid poPatientId, eBloodGlucoseUnit peCurrentBloodGlucoseUnit, decimal? pdBloodGlucoseInMgDL, decimal? pdCarbsInG, decimal? pdIoBInU);

        /// <summary>
        /// Saves the bolus.
        /// </summary>
        /// <param name="poPatientId">patient id</param>
        /// <param name="poSuggestion">cBolusCalcSuggestion.</param>
        /// <returns></returns>
        Task<int> SaveBolus(Guid poPatientId, cBolusCalcSuggestion poSuggestion);

        /// <summary>
        /// Gets the last bolus calc suggestions for the given patient. The count of the events is defined in BolusCalcConstants.LAST_BOLUS_CALC_SUGGESTIONS_COUNT.
        /// </summary>
        /// <param name="poPatientId">patient id</param>
        /// <returns></returns>
        Task<List<cBolusCalcSuggestion>> GetLastBolusCalcSuggestion(Guid poPatientId);

        /// <summary>
        /// Calculate the current IoB.
        /// </summary>
        /// <param name="poPatientId">patient id</param>
        /// <returns>returns the current IoB value. Null if no IoB available.</returns>
        Task<decimal?> CalculateIoB(Guid poPatientId);

        /// <summary>
        /// Determines if an extended bolus is running.
        /// </summary>
        /// <param name="poPatientId">The patient identifier.</param>
        /// <returns>returns true if at least one extended bolus is running, false if not and null for error</returns>
        Task<bool?> IsExtendedBolusRunning(Guid poPatientId, bool pbOnlyFastRunningBolus);
    }
}

using Valrolin.mylife.Apps.Services.Storage.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cPatientBolusCalcSettingsRepository : cRepository<cPatientBolusCalcSettings, int>
    {
        private iStorageService moStorageService;

        /// <summary>
        /// Uses the health connection. The service is kept to build the dependent repositories in
        /// DeleteByPatientId.
        /// </summary>
        public cPatientBolusCalcSettingsRepository(iStorageService poService) :base(poService.GetAsyncConnectionHealthAsync())
        {
            moStorageService = poService;
        }

        /// <summary>
        /// Check if an entry exists in the database
        /// </summary>
        /// <param name="poPatientId">The key to identfy the entry</param>
        /// <returns>true if an entry exists else false</returns>
        public async Task<bool> Exists(Guid poPatientId)
        {
            var loAllEntries = await TableAsync();
            // Take(1) caps the count at 1, so the result is true for one or more matching rows.
            return await loAllEntries.Where(loEntry => loEntry.PatientId == poPatientId).Take(1).CountAsync() == 1;
        }

        /// <summary>
        /// Inserts or updates settings depending if a setting for the especified id exists
        /// </summary>
        /// <param name="poSettings">Settings to update or insert</param>
        /// <returns></returns>
        public async Task<int> SetSettingsForPatient(Guid poPatientId, cPatientBolusCalcSettings poSettings)
        {
            // Only the first settings row of the patient is considered. Its Id is reused so the
            // call updates instead of inserting a second row.
            cPatientBolusCalcSettings loExistingSettings = await GetByPatientId(poPatientId);

            // The passed object is modified: its PatientId and Id are overwritten before saving.
            poSettings.PatientId = poPatientId;

            if (loExistingSettings != null)
            {
                poSettings.Id = loExistingSettings.Id;
            }
            else
            {
                // A null Id makes SetSettings insert a new row with an auto-increment key.
                poSettings.Id = null;
            }

            return await SetSettings(poSettings);
        }

        /// <summary>
        /// set the parameters by updating or inserting
        /// </summary>
        /// <param name="poSettings"></param>
        /// <returns></returns>
        public async Task<int> SetSettings(cPatientBolusCalcSettings poSettings)
        {
            int loID;
            // A null Id means insert, and the new key is returned. Otherwise the row is updated
            // and the existing Id is returned, whether or not Update matched a row.
            if (poSettings.Id == null)
            {
                loID = await InsertAutoIncrement(poSettings);
            }
            else
            {
                await Update(poSettings);
                loID = poSettings.Id.Value;
            }


            return loID;
        }

        /// <summary>
        /// Tries to find correlating entry 
        /// </summary>
        /// <param name="poPatientId">The patients ID to identfy the entry</param>
        /// <returns>If found: entry as dataobject</returns>
        public async Task<cPatientBolusCalcSettings> GetByPatientId(Guid poPatientId)
        {
            var loAllEntries = await Get(loEntry => loEntry.PatientId == poPatientId);

            // Null when the patient has no settings row.
            return loAllEntries.FirstOrDefault();
        }

        /// <summary>
        /// Delete the entry with the specified patientId
        /// </summary>
        /// <param name="poPatientId">The entrys patientId as key</param>
        /// <returns>The number of deleted entries</returns>
        public async Task<int> DeleteByPatientId(Guid poPatientId)
        {
            int loNum = 0;

            var loAllEntries = await Get(loRow => loRow.PatientId == poPatientId);

            foreach (cPatientBolusCalcSettings loEntry in loAllEntries)
            {
                // A row with a null Id is handled as Id 0.
                int iID = loEntry.Id.GetValueOrDefault();

                // The target BG, correction factor and IC ratio rows of this settings row are
                // deleted before the settings row itself.
                await new cPatientBolusCalcSettingsTargetBGRepository(this.moStorageService).DeleteByBolusCalcSettingId(iID);
                await new cPatientBolusCalcSettingsCorrectionFactorRepository(this.moStorageService).DeleteByBolusCalcSettingId(iID);
                await new cPatientBolusCalcSettingsICRatioRepository(this.moStorageService).DeleteByBolusCalcSettingId(iID);

                // Only settings rows are counted in the result. Deleted dependent rows are not.
                loNum += await DeleteByID(iID);
            }

            return loNum;
        }

        public async Task<int> InsertDefault(Guid poPatientId)
        {
            // Returns the inserted row count, not the new Id. MaxBolusInU is fixed at 10 here, and
            // the other limits come from cDefaultValues.
            return await Insert(new cPatientBolusCalcSettings
            {
                PatientId = poPatientId,

                UseSuggestedBolus = false,
                DurationOfInsulinActivityInMinutes = cDefaultValues.DEFAULT_INSULIN_DURATION_IN_MINUTES,
                MaxBolusInU = 10m,
                MinimumBGForCalculationInMgPerDL = cDefaultValues.DEFAULT_MINIMUM_BG_FOR_CALCULATION_MGDL
            });
        }
    }
}

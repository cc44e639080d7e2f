/*
 * Stores, reads and removes the TargetBG entries that belong to one bolus calculation setting,
 * handing upserts, predicate reads and raw deletes to the base repository over the connection from
 * GetAsyncConnectionHealthAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cPatientBolusCalcSettingsTargetBGRepository : cRepository<cPatientBolusCalcSettingsTargetBG, int>
    {
        public cPatientBolusCalcSettingsTargetBGRepository(iStorageService poService) : base(poService.GetAsyncConnectionHealthAsync()) { }

        public async Task<int> SetSettings(cPatientBolusCalcSettingsTargetBG poSettings)
        {
            var liResult = await InsertOrUpdate(poSettings);
            return liResult;
        }

        public Task<List<cPatientBolusCalcSettingsTargetBG>> GetByBolusCalcSettingId(int piBolusCalcSettingId)
        {
            return GetByFilter(loEntry => loEntry.BolusCalcSettingsId == piBolusCalcSettingId);
        }

        /// <summary>
        /// Yields the affected-row count: a setting with three target entries gives 3, and an id
        /// with no entries gives 0.
        /// </summary>
        public async Task<int> DeleteByBolusCalcSettingId(int piBolusCalcSettingId)
        {
            var lsQuery = "DELETE FROM \"" + soMapping.TableName + "\" WHERE \"BolusCalcSettingsId\" = ?";
            return await ExecuteAsync(lsQuery, piBolusCalcSettingId);
        }
    }
}

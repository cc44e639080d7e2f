/*
 * Stores, reads and removes the ICRatio entries tied to one bolus calculation setting, with each
 * method delegating to a base repository call over the connection from
 * GetAsyncConnectionHealthAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cPatientBolusCalcSettingsICRatioRepository : cRepository<cPatientBolusCalcSettingsICRatio, int>
    {
        public cPatientBolusCalcSettingsICRatioRepository(iStorageService poService) : base(poService.GetAsyncConnectionHealthAsync()) { }

        public async Task<int> SetSettings(cPatientBolusCalcSettingsICRatio poSettings)
        {
            var liResult = await InsertOrUpdate(poSettings);
            return liResult;
        }
        
        /// <summary>
        /// Selects entries through the base Get overload, using a predicate on BolusCalcSettingsId.
        /// </summary>
        public Task<List<cPatientBolusCalcSettingsICRatio>> GetByBolusCalcSettingId(int piBolusCalcSettingId)
        {
            return Get(loEntry => loEntry.BolusCalcSettingsId == piBolusCalcSettingId);
        }

        /// <summary>
        /// Deletes by bound id and returns the ExecuteAsync task directly, so callers await the
        /// affected-row count.
        /// </summary>
        public Task<int> DeleteByBolusCalcSettingId(int piBolusCalcSettingId)
        {
            var lsQuery = "DELETE FROM \"" + soMapping.TableName + "\" WHERE \"BolusCalcSettingsId\" = ?";
            return ExecuteAsync(lsQuery, piBolusCalcSettingId);
        }
    }

}

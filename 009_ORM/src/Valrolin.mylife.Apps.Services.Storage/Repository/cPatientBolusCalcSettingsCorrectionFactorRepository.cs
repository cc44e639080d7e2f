/*
 * Stores, reads and removes the correction factor entries that belong to one bolus calculation
 * setting, passing upserts, filtered reads and parameterised deletes to the base repository over
 * the connection from GetAsyncConnectionHealthAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cPatientBolusCalcSettingsCorrectionFactorRepository : cRepository<cPatientBolusCalcSettingsCorrectionFactor, int>
    {
        public cPatientBolusCalcSettingsCorrectionFactorRepository(iStorageService poService) : base(poService.GetAsyncConnectionHealthAsync()) { }

        /// <summary>
        /// Yields the integer that InsertOrUpdate returns, unchanged.
        /// </summary>
        public async Task<int> SetSettings(cPatientBolusCalcSettingsCorrectionFactor poSettings)
        {
            var liResult = await InsertOrUpdate(poSettings);
            return liResult;
        }

        public Task<List<cPatientBolusCalcSettingsCorrectionFactor>> GetByBolusCalcSettingId(int piBolusCalcSettingId)
        {
            return GetByFilter(loEntry => loEntry.BolusCalcSettingsId == piBolusCalcSettingId);
        }

        /// <summary>
        /// Removes all entries with the given BolusCalcSettingsId, takes the table name from the
        /// entity mapping, quotes identifiers in double quotes and yields the row count from
        /// ExecuteAsync.
        /// </summary>
        public Task<int> DeleteByBolusCalcSettingId(int piBolusCalcSettingId)
        {
            var lsQuery = "DELETE FROM \"" + soMapping.TableName + "\" WHERE \"BolusCalcSettingsId\" = ?";
            return ExecuteAsync(lsQuery, piBolusCalcSettingId);
        }
    }
}

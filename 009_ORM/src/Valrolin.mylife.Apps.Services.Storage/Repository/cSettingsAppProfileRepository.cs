/*
 * Reads, writes and deletes per-profile settings records, each found by the pair of a string key
 * and a profile Guid. Lookups filter the table query on both fields. The unique lookup and the
 * upsert build on that same filter, and the delete runs a parameterised SQL statement against the
 * mapped table name.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;

#endregion

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cSettingsAppProfileRepository : cRepository<cSettingsAppProfile, Guid>
    {
        #region Constructor
        /// <summary>
        /// Creates a new instance of the settings repository
        /// </summary>
        /// <param name="poService"></param>
        public cSettingsAppProfileRepository(iStorageService poService) : base(poService.GetAsyncConnectionSettingsAsync())
        {

        }

        #endregion
       
        #region GetByKey

        public new async Task<cSettingsAppProfile> GetByKey(string ptKey, Guid poProfileId)
        {
            return await (await TableAsync()).Where(loRecord => loRecord.Key == ptKey && loRecord.ProfileId == poProfileId).FirstAsync();
        }
        #endregion

        #region TryGetByKey
        public new async Task<List<cSettingsAppProfile>> TryGetByKey(string ptKey, Guid poProfileId)
        {
            return await (await TableAsync()).Where(loRecord => loRecord.Key == ptKey && loRecord.ProfileId == poProfileId).ToListAsync();
        }
        #endregion

        #region TryGetByKeyUnique
        /// <summary>
        /// Gives an empty result when nothing matches; otherwise it carries the first match,
        /// flagged as successful only when exactly one record matches, so two matches give a false
        /// flag with the first record.
        /// </summary>
        public new async Task<cTryResult<cSettingsAppProfile>> TryGetByKeyUnique(string ptKey, Guid poProfileId)
        {
            var loTryResult = await TryGetByKey(ptKey, poProfileId);
            var loIter = loTryResult.GetEnumerator();

            return loIter.MoveNext() ? new cTryResult<cSettingsAppProfile>(loTryResult.Count == 1, loIter.Current) : new cTryResult<cSettingsAppProfile>();
        }
        #endregion

        #region InsertOrUpdate
        public async Task<int> InsertOrUpdateByKey(cSettingsAppProfile poSetting)
        {
            // Every record sharing the key and profile is overwritten with the same value, each
            // keeping its own Id, and the update counts are summed.
            List<cSettingsAppProfile> loMatches = await (await TableAsync()).Where(loRecord => loRecord.Key == poSetting.Key && loRecord.ProfileId == poSetting.ProfileId).ToListAsync();
            int liUpdated = 0;
            cSettingsAppProfile loSetting = new cSettingsAppProfile
            {
                Key = poSetting.Key,
                ProfileId = poSetting.ProfileId,
                Value = poSetting.Value
            };
            foreach (cSettingsAppProfile loMatch in loMatches)
            {
                loSetting.Id = loMatch.Id;
                liUpdated += await Update(loSetting);
            }
            if (liUpdated > 0) return liUpdated;
            // Reached when no update counted a row, for example when there were no matches; the
            // new record gets a fresh Guid.
            loSetting.Id = Guid.NewGuid();
            return await Insert(loSetting);
        }

        #endregion

        #region DeleteByProfileId
        public async Task<int> DeleteByProfileId(Guid poProfileId)
        {
            // The profile Id is bound to the placeholder rather than joined into the SQL; the
            // quoted table name comes from the mapping.
            string lcQuery = "DELETE FROM \"" + soMapping.TableName + "\" WHERE ProfileId= ?";
            // returns 0 if nothing is deleted else the number of rows
            return await ExecuteAsync(lcQuery, poProfileId);
        }
        #endregion
    }
}

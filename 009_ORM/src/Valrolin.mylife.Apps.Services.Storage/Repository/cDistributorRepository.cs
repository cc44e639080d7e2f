/*
 * Reads and maintains the DISTRIBUTOR table through the generic repository base, keyed by int,
 * using the connection from the settings service. It returns the newest edit time stamp, lists the
 * countries, and removes rows that have no edit time stamp.
 */
using Valrolin.mylife.Apps.Services.Storage.ORM;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cDistributorRepository : cRepository<cDistributor, int>
    {
        public cDistributorRepository(iStorageService poService) : base(poService.GetAsyncConnectionSettingsAsync())
        {
        }

        public async Task<DateTime> GetMaxLastEditTimeStamp()
        {
            // The column is read as DateTime ticks. COALESCE turns an empty table into 0, which
            // yields DateTime.MinValue in UTC. A stored value of 10,000,000 would give one second
            // after that.
            var lsQuery = "SELECT COALESCE(MAX(\"LastEditTimeStamp\"), 0) FROM \"DISTRIBUTOR\"";
            var lnTimeStamp = await ExecuteScalarAsync<long>(lsQuery);

            return new DateTime(lnTimeStamp, DateTimeKind.Utc);
        }

        public async Task<List<string>> GetCountries()
        {
            var lsQuery = "SELECT \"Country\" FROM \"DISTRIBUTOR\" ORDER BY \"Country\"";
            // Countries are returned once per row and are not de-duplicated. Two distributors in
            // the same country put that country in the list twice.
            var loCountries = await QueryAsync(lsQuery);
            return loCountries.Select(loRow => loRow.Country).ToList();
        }

        public Task<int> RemoveAllInitialDistributors()
        {
            // Both tests are needed, because a NULL time stamp does not compare equal to 0 in SQL.
            var sql = "DELETE FROM \"DISTRIBUTOR\" WHERE \"LastEditTimeStamp\" IS NULL OR" +
            "\"LastEditTimeStamp\" = 0";
            return ExecuteAsync(sql);
        }
    }
}

/*
 * Reads and deletes event type rows for one patient through the base repository's filter and raw
 * query helpers, over the connection given by GetAsyncConnectionHealthAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cEventTypeRepository : cRepository<cEventType, int>
    {
        public cEventTypeRepository(iStorageService poService) : base(poService.GetAsyncConnectionHealthAsync()) { }
        public async Task<List<cEventType>> GetByPatientId(Guid poPatientId)
        {
            return await GetByFilter(loEntry => loEntry.PatientId == poPatientId);
        }
        /// <summary>
        /// Deletes every row whose PatientId matches, with the id bound as a parameter, and yields
        /// true once the statement completes, whatever number of rows it removed.
        /// </summary>
        public async Task<bool> DelteByPatientId(Guid poPatientId)
        {
            var lsQuery = "DELETE FROM `" + soMapping.TableName + "` WHERE PatientId = ?";
            await ExecuteScalarAsync<int>(lsQuery, poPatientId);
            return true;
        }
    }
}

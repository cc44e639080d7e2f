/*
 * Stores device uploads keyed by Guid on the health connection. It adds two per-patient
 * operations: a bulk delete by raw SQL and a filtered read through the base Get predicate.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cDeviceUploadRepository : cRepository<cDeviceUpload, Guid>
    {
        ///======================================================================
        public cDeviceUploadRepository(iStorageService poService)
            : base(poService.GetAsyncConnectionHealthAsync())
        {

        }

        ///======================================================================
        public Task<int> DeleteByPatientId(Guid poPatientId)
        {
            // The table name comes from the shared mapping, so it follows the entity's mapped
            // name; the patient id is bound as its string form.
            string ltQuery = $"DELETE FROM \"{soMapping.TableName}\" WHERE \"PatientId\" = ?";
            Task<int> result = ExecuteAsync(ltQuery, poPatientId.ToString());
            return result;
        }

        ///======================================================================
        public Task<List<cDeviceUpload>> GetAllByPatientId(Guid poPatientId)
        {
            return Get(loEntry => loEntry.PatientId == poPatientId);
        }
    }
}

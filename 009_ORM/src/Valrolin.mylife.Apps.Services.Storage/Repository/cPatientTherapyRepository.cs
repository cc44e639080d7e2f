/*
 * Stores patient therapies keyed by Guid on the health connection, with a per-patient lookup and a
 * per-patient bulk delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cPatientTherapyRepository : cRepository<cPatientTherapy, Guid>
    {
        ///======================================================================
        public cPatientTherapyRepository(iStorageService poService)
            : base(poService.GetAsyncConnectionHealthAsync())
        {

        }

        ///======================================================================
        public async Task<cPatientTherapy> GetByPatientId(Guid poPatientId)
        {
            List<cPatientTherapy> loRes = await GetByFilter(loEntry => loEntry.PatientId == poPatientId);
            // When several therapies match, only the first one returned is kept; when none match,
            // the default value (null for a class) is returned.
            return loRes.FirstOrDefault();
        }

        ///======================================================================
        public async Task<int> DeleteByPatientId(Guid poPatientId)
        {
            string ltQuery = string.Format("DELETE FROM \"{0}\" WHERE \"PatientId\" = ?", soMapping.TableName);
            // Returns the number of deleted rows; the patient id is bound as a string, and the
            // table name comes from the mapping.
            int result = await ExecuteAsync(ltQuery, poPatientId.ToString());
            return result;
        }
    }
}

/*
 * Stores patients keyed by Guid on the health connection and keeps a sync flag in step with
 * changes. Update and InsertOrUpdate set IsSyncRequired before delegating, and the sync-date
 * update clears it, so the flag marks patients changed since their last synchronisation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cPatientRepository : cRepository<cPatient, Guid>
    {
        ///======================================================================
        public cPatientRepository(iStorageService poService)
            : base(poService.GetAsyncConnectionHealthAsync())
        {

        }

        ///======================================================================
        public async Task<List<Guid>> GetAllIds()
        {
            // Only the primary-key column is selected, so just Id is read from each returned
            // patient.
            List<cPatient> loRes = await QueryAsync(string.Format("SELECT {0} FROM PATIENT", soMapping.PK.Name));
            return loRes.Select(loPatient => loPatient.Id).ToList();
        }

        ///======================================================================
        public async Task<bool> UpdatePatientLastSyncDate(Guid poPatientId, DateTime? poDateClient, DateTime? poDateServer)
        {
            string ltNonQuery = string.Format("UPDATE `PATIENT` SET `LastClientSyncTimeStampUTC` = ?, `LastServerSyncTimeStampUTC` = ?, `IsSyncRequired` = ? WHERE ({0} = ?)",
                                              soMapping.PK.Name);
            int count = await ExecuteAsync(ltNonQuery, poDateClient, poDateServer, false, poPatientId);
            // True only when exactly one row matched the id; zero rows, as for an unknown patient,
            // gives false.
            return count == 1;
        }

        ///======================================================================
        public Task<bool> ResetSyncRequired(Guid poPatientId)
        {
            // Sets the client time to now in UTC and the server time to null, and through the
            // shared update sets IsSyncRequired to false.
            return UpdatePatientLastSyncDate(poPatientId, DateTime.UtcNow, null);
        }

        ///======================================================================
        public new Task<int> Update(cPatient poPatient)
        {
            // These members hide rather than override the base ones, so the flag is set only when
            // they are called through a cPatientRepository reference.
            poPatient.IsSyncRequired = true;
            return base.Update(poPatient);
        }

        ///======================================================================
        public new Task<int> InsertOrUpdate(cPatient poPatient)
        {
            poPatient.IsSyncRequired = true;
            return base.InsertOrUpdate(poPatient);
        }
    }
}

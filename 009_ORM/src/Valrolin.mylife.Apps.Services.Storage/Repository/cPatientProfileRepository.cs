/*
 * Reads and deletes patient profile rows keyed by PatientId, through the generic repository base
 * built on the health connection.
 */
using SQLite;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cPatientProfileRepository : cRepository<cPatientProfile, Guid>
    {
        public cPatientProfileRepository(iStorageService poService) : base(poService.GetAsyncConnectionHealthAsync())
        {
        }

        public async Task<int> DeleteByPatientId(Guid poPatientId)
        {
            // The table name comes from the base mapping and is quoted. The patient Id is not put
            // into the SQL text; it is bound to the ? parameter from its string form.
            string sqlCommand = "DELETE FROM \"" + soMapping.TableName + "\" WHERE " +
                "\"PatientId\" = ?";

            int nbrDeleted = await ExecuteAsync(sqlCommand, poPatientId.ToString());

            return nbrDeleted;
        }

        public async Task<cPatientProfile> GetByPatientId(Guid poPatientId)
        {
            var profiles = await GetByFilter(loEntry =>
                loEntry.PatientId == poPatientId
            );

            // Only the first match is returned; when none match, FirstOrDefault gives the default.
            var profile = profiles.FirstOrDefault();
            return profile;
        }
    }
}

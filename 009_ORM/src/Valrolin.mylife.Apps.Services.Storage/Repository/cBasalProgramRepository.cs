/*
 * Stores and reads cBasalProgram rows through the generic repository base, keyed by Guid. It
 * inserts a list of programs one row at a time, looks programs up by their device upload, and
 * deletes a patient's programs by going through the DEVICE_UPLOAD table.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cBasalProgramRepository : cRepository<cBasalProgram, Guid>
    {
        public cBasalProgramRepository(iStorageService poService) : base(poService.GetAsyncConnectionHealthAsync())
        {
        }

        #region public Methods
        public Task<int> DeleteByPatientId(Guid poPatientId)
        {
            // The basal rows hold only DeviceUploadId, so the patient is matched through a
            // subquery on DEVICE_UPLOAD. The patient id is bound as a Guid.ToString() string, so
            // it matches only if PatientId is stored in that same text form.
            string sql = $"DELETE FROM BASAL_PROGRAM WHERE {nameof(cBasalProgram.DeviceUploadId)} IN (SELECT Id FROM DEVICE_UPLOAD WHERE PatientId = ?)";
            return ExecuteAsync(sql, poPatientId.ToString());
        }

        public async Task<int> AddBasalProgram(List<cBasalProgram> poBasalProgramEntries)
        {
            var lnInsertedRecords = 0;
            // Rows are inserted one after another, and each insert is awaited before the next
            // starts. The result is the sum of the per-row counts, which is 0 for an empty list.
            // If an insert fails, the loop stops, and rows inserted before it are not rolled back
            // here.
            foreach (var loProgram in poBasalProgramEntries)
            {
                lnInsertedRecords += await Insert(loProgram);
            }
            return lnInsertedRecords;
        }

        public async Task<List<cBasalProgram>> GetByUploadId(Guid poDeviceUploadId)
        {
            var ret = await Get(loRow => loRow.DeviceUploadId == poDeviceUploadId);
            return ret;
        }
        #endregion
    }
}

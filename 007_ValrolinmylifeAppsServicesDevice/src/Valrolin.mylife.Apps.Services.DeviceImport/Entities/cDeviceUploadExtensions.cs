/*
 * Converts stored upload records into cDeviceUpload entities, either loading the upload's basal
 * programs through the repository first or taking them from the caller.
 */
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Common.Entities.BasalProgram;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.Repository;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Entities
{
    public static class cDeviceUploadExtensions
    {
        /// <summary>
        /// Awaits the basal programs stored under the upload's Id, then hands them to the
        /// synchronous overload.
        /// </summary>
        public static async Task<cDeviceUpload> ToEntity(this Storage.ORM.cDeviceUpload loUpload, iStorageService moStorageService)
        {

            System.Collections.Generic.List<cBasalProgram> loBasalPrograms =
                (await new cBasalProgramRepository(moStorageService).GetByUploadId(loUpload.Id)).ToEntity();

            return loUpload.ToEntity(loBasalPrograms);
        }

        public static cDeviceUpload ToEntity(this Storage.ORM.cDeviceUpload loUpload, System.Collections.Generic.List<cBasalProgram> loBasalPrograms)
        {
            // Initializer assignments run in written order, so DeviceTypeId is set before
            // DeviceSettings, whose setter reads it. The version comes in through the constructor
            // for the same reason.
            return new cDeviceUpload(loUpload.Id, loUpload.Version)
            {
                PatientId = loUpload.PatientId,
                DeviceName = loUpload.DeviceName,
                DeviceSerialNumber = loUpload.DeviceSerialNumber,
                ActiveBasalProgramName = loUpload.ActiveBasalProgramName,
                UploadDateTime = loUpload.UploadDateTime,
                BasalPrograms = loBasalPrograms,
                DeviceTypeId = loUpload.DeviceTypeId,
                DeviceSettings = loUpload.DeviceSettings,
                TimeDeltaInSeconds = loUpload.TimeDeltaInSeconds
            };
        }
    }
}

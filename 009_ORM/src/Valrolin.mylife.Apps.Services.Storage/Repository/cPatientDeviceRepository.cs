using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SQLite;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    /// <summary>
    /// Repository class to interact with the patient device database table
    /// </summary>
    public class cPatientDeviceRepository : cRepository<cPatientDevice, System.Guid>
    {
        #region Public members

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="poService">Injected storage service</param>
        public cPatientDeviceRepository(iStorageService poService)
            : base(poService.GetAsyncConnectionHealthAsync())
        {

        }

        /// <summary>
        /// deactivate all patient devices. This is used whenever a user manually selects a device id which is not
        /// a device of Valrolin production, because this ID can not be paired to a patient device.
        /// </summary>
        /// <param name="poPatientId">internal guid of patient</param>
        public Task DeactivateDevices(System.Guid poPatientId)
        {
            // deactivate all is equal to activating the null device
            return ActivateDevice(poPatientId, System.Guid.Empty);
        }

        /// <summary>
        /// Activate selected device for selected patient. Every device of the patient whose active state does
        /// not match the selection is updated: the selected device is activated, all others are deactivated.
        /// </summary>
        /// <param name="poPatientId">Internal patient id</param>
        /// <param name="poDeviceId">originial device id by the aid</param>
        /// <returns>true if the selected device has been activated</returns>
        public async Task<bool> ActivateDevice(System.Guid poPatientId, System.Guid poDeviceId)
        {
            // Only rows whose Active state differs from the wanted state are loaded: active rows
            // of other devices and the inactive row of the selected device. Rows already in the
            // right state are not touched.
            var laDevices = await GetByFilter(loRow => loRow.PatientId == poPatientId && ((loRow.Active && loRow.DeviceId != poDeviceId) || (!loRow.Active && loRow.DeviceId == poDeviceId)));
            bool lbReturn = false;
            foreach (var ltDevice in laDevices)
            {
                bool lbIsActive = (ltDevice.DeviceId == poDeviceId);
                // True only if the selected device was inactive and has now been activated. If it
                // was already active, no row is loaded and the result is false. DeactivateDevices
                // passes Guid.Empty, so this always deactivates every active device of the patient
                // unless a device row has the empty id.
                lbReturn |= lbIsActive;
                ltDevice.Active = lbIsActive;

                await Update(ltDevice);
            }

            return lbReturn;
        }

        /// <summary>
        /// Delete all devices of a given patient. This might be useful in case the patient device has been deleted and
        /// this is stored locally.
        /// </summary>
        /// <param name="poPatientId">Internal patient id</param>
        /// <returns></returns>
        public Task<int> DeleteByPatientId(System.Guid poPatientId)
        {
            // The table name is written out here instead of taken from soMapping. The patient id
            // is bound as a string. Returns the deleted row count.
            var lsSQL = "DELETE FROM \"PATIENT.DEVICE\" WHERE \"PatientId\" = ?";
            return ExecuteAsync(lsSQL, poPatientId.ToString());
        }

        /// <summary>
        /// This method create a generic garvodor id based on the serial number. The number is always 32 characters
        /// long (or throws an exception) and prefixed with the garvodor code 5970736F50756D70.
        /// </summary>
        /// <param name="ptSerialNo">garvodor serial number</param>
        /// <returns></returns>
        private System.Guid CreateGarvodorDeviceId(string ptSerialNo)
        {
            try
            {
                // remove surrounding white spaces and zero characters
                var lsNormalized = ptSerialNo.Trim().Trim('0');
                // Trim('0') removes zeros at both ends, so "00123" and "0012300" both become
                // "123". A serial made only of zeros or blanks is rejected.
                if (lsNormalized.Length == 0)
                {
                    throw new ArgumentException("serial number must not be empty", "ptSerialNo");
                }
                // The number of zeros that pads the id to 32 hex digits after the 16-character
                // prefix. For "123" that is 32 - 3 - 16 = 13. A normalized serial longer than 16
                // characters gives a negative length, and new string then throws.
                var length = 32 - lsNormalized.Length - "5970736F50756D70".Length;
                // Non-hex characters make the Guid constructor throw.
                var ltReturn = new Guid("5970736F50756D70" + new string('0', length) + lsNormalized);
                return ltReturn;
            }
            catch(Exception ex)
            {
                // Every failure, including the empty-serial check above, is rethrown as
                // ArgumentException with the original as inner exception.
                throw new ArgumentException("can not create garvodor device id with serial number " + ptSerialNo, "ptSerialNo", ex);
            }
        }

        /// <summary>
        /// This method inserts a garvodor device to a patient with the given serial number. The patient is also
        /// set to active. All other patient devices will be set to inactive. If a pump with the given serial number
        /// already exists, it is activated instead and an empty id is returned.
        /// </summary>
        /// <param name="poPatientId">internal patient id</param>
        /// <param name="ptSerialNo">garvodor serial number</param>
        /// <param name="ptVersion">garvodor software version</param>
        public async Task<System.Guid> InsertGarvodorDevice(System.Guid poPatientId, string ptSerialNo, string ptVersion)
        {
            // activate an already existing pump with the same serial number
            var laDevices = await GetByFilter(loRow => 
                loRow.DeviceTypeId == cCommon.DEVICE_TYPE_ID_GARVODOR && loRow.PatientId == poPatientId && loRow.SerialNumber == ptSerialNo
            );
            // The loop returns on the first match. An existing serial is activated through
            // SetActiveGarvodor, and Guid.Empty is returned without inserting a row.
            foreach(var ltDevice in laDevices)
            {
                await SetActiveGarvodor(poPatientId, ptSerialNo);
                return System.Guid.Empty;
            }

            // deactivate all other devices
            await DeactivateDevices(poPatientId);

            // Runs after all devices were deactivated. If the serial is invalid, the exception
            // leaves the patient with no active device.
            var loDeviceId = CreateGarvodorDeviceId(ptSerialNo);
            var ltDbDevice = new cPatientDevice
            {
                DeviceId = loDeviceId,
                PatientId = poPatientId,
                SerialNumber = ptSerialNo,
                Version = ptVersion,
                Active = true,
                AddDate = DateTime.UtcNow,
                DeviceTypeId = cCommon.DEVICE_TYPE_ID_GARVODOR,
                LastDeviceImportId = null,
                RemoveDate = null
            };
            var loRowCount = await Insert(ltDbDevice);
            // Guid.Empty is returned both here and for an existing serial, so callers cannot tell
            // the two cases apart by the result.
            if (loRowCount > 0)
            {
                return loDeviceId;
            }
            return System.Guid.Empty;
        }

        /// <summary>
        /// Set all devices of patient to inactive and only selected device is active. This is used to undate the
        /// active device from the computer to the mobile app in case the user of the application has updated
        /// the patient pump via USB or similar. The status of the active device of a patient must be always the same on
        /// the mobile app and the computer.
        /// </summary>
        /// <param name="poPatientId">Internal patient device</param>
        /// <param name="ptSerialNo">SN of device</param>
        /// <returns></returns>
        public async Task<bool> SetActiveGarvodor(System.Guid poPatientId, string ptSerialNo)
        {
            // Only DEVICE_TYPE_ID_GARVODOR rows of the patient are changed. Active devices of
            // other types stay active, unlike in ActivateDevice.
            var laDevices = await GetByFilter(loRow =>
                    loRow.DeviceTypeId == cCommon.DEVICE_TYPE_ID_GARVODOR && loRow.PatientId == poPatientId
                );
            var lbFoundValrolin = false;
            foreach (var ltDevice in laDevices)
            {
                if (ltDevice.Active && ltDevice.SerialNumber != ptSerialNo)
                {
                    ltDevice.Active = false;
                    await Update(ltDevice);
                }
                else if(ltDevice.SerialNumber == ptSerialNo)
                {
                    // True once any row carries the serial, even if it was already active. Several
                    // rows with the same serial are all activated.
                    lbFoundValrolin = true;
                    if (!ltDevice.Active)
                    {
                        ltDevice.Active = true;
                        await Update(ltDevice);
                    }
                }
            }

            return lbFoundValrolin;
        }

        /// <summary>
        /// This method updates the software version of the matching pump. If there is no match in the
        /// patient devices, false is returned.
        /// </summary>
        /// <param name="poPatientId"></param>
        /// <param name="ptSerialNo"></param>
        /// <param name="ptSoftwareVersion"></param>
        /// <returns></returns>
        public async Task<bool> UpdateSoftwareVersion(System.Guid poPatientId, string ptSerialNo, string ptSoftwareVersion)
        {
            var laDevices = await GetByFilter(loRow =>
                loRow.DeviceTypeId == cCommon.DEVICE_TYPE_ID_GARVODOR && loRow.PatientId == poPatientId && loRow.SerialNumber == ptSerialNo
            );
            bool lbResult = false;
            // Every matching row is updated. True if at least one row matched.
            foreach(var ltDevice in laDevices)
            {
                lbResult = true;
                ltDevice.Version = ptSoftwareVersion;
                await Update(ltDevice);
            }
            return lbResult;
        }

        /// <summary>
        /// Get all patient devices of a given patient.
        /// </summary>
        /// <param name="poPatientId">Internal patient id</param>
        /// <returns></returns>
        public Task<List<cPatientDevice>> GetAllByPatientId (Guid poPatientId)
        {
            return GetByFilter(loEntry => loEntry.PatientId == poPatientId);
        }

        /// <summary>
        /// Get an active patient by a given patient id. In case there are more devices marked as active, just
        /// the first result is returned and the result is not marked as successful.
        /// </summary>
        /// <param name="poPatientId"></param>
        /// <returns></returns>
        public async Task<cTryResult<cPatientDevice>> TryGetActiveDevice (System.Guid poPatientId)
        {
            var laResults = await GetByFilter(loEntry => loEntry.PatientId == poPatientId && loEntry.Active);
            var loEnumerator = laResults.GetEnumerator();
            if (loEnumerator.MoveNext())
            {
                var ltEntry = loEnumerator.Current;
                // Success is false when a second active device exists. The first device is still
                // returned. With no active device, an empty result is returned.
                return new cTryResult<cPatientDevice>(!loEnumerator.MoveNext(), ltEntry);
            }
            return new cTryResult<cPatientDevice>();
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.UIService.Entities;

namespace Valrolin.mylife.Apps.Services.UIService
{
    /// <summary>
    /// Patient, therapy, profile and device operations the UI layer calls. Every member is
    /// asynchronous. Most members are keyed by patient id. DeleteDevice and SimulateImportGarvodor
    /// take only a device id. DeletePatient defaults pbUseTransaction to true, so callers that omit
    /// it get the transactional behaviour. GetTherapySettings throws rather than returning null
    /// when no therapy exists, so callers must be ready to catch. CleanupSetupPatient is kept
    /// separate from DeletePatient for patients created temporarily during setup.
    /// </summary>
    public interface iUIPatientService
    {
        /// <summary>
        /// Gets the patient ids.
        /// </summary>
        /// <returns></returns>
        Task<IEnumerable<Guid>> GetPatientIds();

        /// <summary>
        /// Creates this instance.
        /// </summary>
        /// <returns></returns>
        Task<Guid> CreateNewPatient();

        /// <summary>
        /// Deletes the patient.
        /// </summary>
        /// <param name="poPatientId">The po patient id.</param>
        /// <param name="pbUseTransaction">if set to <c>true</c> [pb use transaction].</param>
        /// <returns></returns>
        Task<Boolean> DeletePatient(Guid poPatientId, bool pbUseTransaction = true);

        /// <summary>
        /// Cleanup the patient and remove it from the database. This only called from setups to delete temporal patients.
        /// </summary>
        /// <param name="poPatientId">Id of the Patient to delete.</param>
        /// <returns>Deletion was successful.</returns>
        Task<bool> CleanupSetupPatient(Guid poPatientId);

        /// <summary>
        /// Updates the patient.
        /// </summary>
        /// <param name="poPatient">po patient.</param>
        /// <returns></returns>
        Task<Int32> UpdatePatient(cPatient poPatient);

        /// <summary>
        /// Gets the patient.
        /// </summary>
        /// <param name="poPatientId">The po patient id.</param>
        /// <returns></returns>
        Task<cPatient> GetPatient(Guid poPatientId);

        /// <summary>
        /// Updates the personal settings.
        /// </summary>
        /// <param name="poPatientId">The po patient id.</param>
        /// <param name="ptFirstName">The pt first name.</param>
        /// <param name="ptLastName">The pt last name.</param>
        /// <param name="ptEmailAdress">The pt email adress.</param>
        /// <param name="pdtDateOfBirthLocalDate">The pdt date of birth local date.</param>
        /// <param name="peGender">The pe gender.</param>
        /// <returns></returns>
        Task<Boolean> UpdatePersonalSettings(Guid poPatientId, string ptFirstName, string ptLastName, string ptEmailAdress, DateTime? pdtDateOfBirthLocalDate,
                                                eGender peGender);

        /// <summary>
        /// Gets the therapy settings.
        /// If no PatientTherapy was found for poPatientId, a alpha exception will be thrown.
        /// </summary>
        /// <param name="poPatientId">The po patient id.</param>
        /// <returns></returns>
        Task<cPatientTherapy> GetTherapySettings(Guid poPatientId);

        /// <summary>
        /// Sets the therapy settings.
        /// </summary>
        /// <param name="poPatientTherapy">The po patient therapy.</param>
        /// <returns></returns>
        Task<int> SetTherapySettings(cPatientTherapy poPatientTherapy);

        /// <summary>
        /// Gets the Profile settings.
        /// </summary>
        /// <param name="poPatientId"></param>
        /// <returns></returns>
        Task<cPatientProfile> GetProfileSettings(Guid poPatientId);

        /// <summary>
        /// Sets the Profile settings.
        /// </summary>
        /// <param name="poPatientProfile"></param>
        /// <returns></returns>
        Task<int> SetProfileSettings(cPatientProfile poPatientProfile);

        /// <summary>
        /// Adds a garvodor to the cPatientDevice.
        /// </summary>
        /// <param name="poPatientId">The po patient id.</param>
        /// <param name="ptSerialNo">The pt serial no.</param>
        /// <param name="ptVersion">The pt version.</param>
        /// <returns></returns>
        Task<Entities.cPatientDevice> InsertGarvodorDevice(Guid poPatientId, String ptSerialNo, string ptVersion);

        /// <summary>
        /// Sets Active Device
        /// </summary>
        /// <param name="poPatientId"></param>
        /// <param name="poDeviceId"></param>
        /// <returns></returns>
        Task<bool> SetActiveDevice(Guid poPatientId, Guid poDeviceId);

        /// <summary>
        /// Updates the garvodor device software version.
        /// </summary>
        /// <param name="poPatientId">The po patient id.</param>
        /// <param name="ptSerialNo">The pt serial no.</param>
        /// <param name="ptVersion">The pt version.</param>
        /// <returns></returns>
        Task UpdateSoftwareVersion(Guid poPatientId, string ptSerialNo, string ptVersion);

        /// <summary>
        /// Gets the devices.
        /// </summary>
        /// <param name="poPatientId">The po patient id.</param>
        /// <returns></returns>
        Task<List<Entities.cPatientDevice>> GetDevices(Guid poPatientId);

        /// <summary>
        /// Deletes the device.
        /// </summary>
        /// <param name="poDeviceId">The po device id.</param>
        /// <returns></returns>
        Task<Int32> DeleteDevice(Guid poDeviceId);

        /// <summary>
        /// Provides the actual active pump.
        /// </summary>
        /// <param name="poPatientId"></param>
        /// <returns></returns>
        Task<Entities.cPatientDevice> GetActiveDevice(Guid poPatientId);

        /// <summary>
        /// Gets the type of the patient.
        /// </summary>
        /// <param name="poPatientId">The po patient id.</param>
        /// <returns></returns>
        Task<Entities.Patient.cPatientType> GetPatientType(Guid poPatientId);

        /// <summary>
        /// Simulate an import from the device.
        /// </summary>
        /// <param name="poDeviceId">Id of the device.</param>
        Task SimulateImportGarvodor(Guid poDeviceId);
    }
}

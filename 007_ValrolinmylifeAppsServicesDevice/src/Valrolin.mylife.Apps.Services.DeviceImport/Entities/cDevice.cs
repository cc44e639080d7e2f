/*
 * Holds a device linked to a patient and is built from a stored cPatientDevice record.
 */
using System;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Entities
{
    public class cDevice
    {
        public Guid DeviceId { get; set; }
        public int DeviceTypeId { get; set; }
        public string SerialNumber { get; set; }
        public string Version { get; set; }
        public Guid MappedPatientId { get; set; }
        public Guid? LastDeviceImportId { get; set; }

        /// <summary>
        /// Copies only the identity fields (Id, type and serial number). Version, MappedPatientId
        /// and LastDeviceImportId keep their current values.
        /// </summary>
        public void CopyPropertiesFrom(cDevice poDevice)
        {
            DeviceId = poDevice.DeviceId;
            DeviceTypeId = poDevice.DeviceTypeId;
            SerialNumber = poDevice.SerialNumber;
        }

        /// <summary>
        /// The stored record's PatientId becomes MappedPatientId, and the other fields are copied
        /// under the same names.
        /// </summary>
        public cDevice(cPatientDevice poPatientDevice)
        {
            DeviceId = poPatientDevice.DeviceId;
            DeviceTypeId = poPatientDevice.DeviceTypeId;
            LastDeviceImportId = poPatientDevice.LastDeviceImportId;
            MappedPatientId = poPatientDevice.PatientId;
            SerialNumber = poPatientDevice.SerialNumber;
            Version = poPatientDevice.Version;
        }
    }
}

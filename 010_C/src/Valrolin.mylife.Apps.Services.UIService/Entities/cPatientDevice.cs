/*
 * Builds a read-only view of a patient device from its storage row and an optional device type.
 * Dates are moved to local time. The raw version string is kept next to a version enum parsed by
 * cDeviceImportHelper. The device type's descriptive fields are copied only when a type is given,
 * and LastDeviceImportId is the only property with a public setter.
 */
namespace Valrolin.mylife.Apps.Services.UIService.Entities
{
    using System;
    using Valrolin.mylife.Apps.Services.DeviceImport.Helper;
    using Valrolin.mylife.Apps.Services.Storage.ORM;
    using ORMPatientDevice = Valrolin.mylife.Apps.Services.Storage.ORM.cPatientDevice;

    public class cPatientDevice
    {
        public cPatientDevice(ORMPatientDevice poPatientDevice, cDeviceType poDeviceType)
        {
            this.DeviceId = poPatientDevice.DeviceId; 
            this.DeviceTypeId = poPatientDevice.DeviceTypeId;
            this.SerialNumber = poPatientDevice.SerialNumber;
            this.PatientId = poPatientDevice.PatientId;
            // AddDate is shifted with ToLocalTime. RemoveDate uses ?., so a device with no removal
            // date keeps null instead of throwing.
            this.AddDate = poPatientDevice.AddDate.ToLocalTime();
            this.RemoveDate = poPatientDevice.RemoveDate?.ToLocalTime();
            this.Active = poPatientDevice.Active;
            // VersionDetailled keeps the stored version text as is, while Version holds the enum
            // derived from the whole row.
            this.VersionDetailled = poPatientDevice.Version;
            this.Version = cDeviceImportHelper.ConvertMasterSoftwareVersion(poPatientDevice);
            this.LastDeviceImportId = poPatientDevice.LastDeviceImportId;

            // Without a device type, the mapping id, type, name and manufacturer all stay null.
            if (poDeviceType != null)
            {
                this.SIDiaryDeviceTypeMappingId = poDeviceType.SIDiaryDeviceTypeMappingId;
                this.Type = poDeviceType.Type;
                this.Name = poDeviceType.Name;
                this.Manufacturer = poDeviceType.Manufacturer;
            }
        }

        public Guid DeviceId { get; private set; }
        public int DeviceTypeId { get; private set; }
        public string SerialNumber { get; private set; }
        public Guid PatientId { get; private set; }
        public DateTime AddDate { get; private set; }
        public DateTime? RemoveDate { get; private set; }
        public bool Active { get; private set; }
        public string VersionDetailled { get; private set; }
        public eGarvoDorVersion Version { get; private set; }
        public Guid? LastDeviceImportId { get; set; }
        public string SIDiaryDeviceTypeMappingId { get; private set; }
        public string Type { get; private set; }
        public string Name { get; private set; }
        public string Manufacturer { get; private set; }
    }
}

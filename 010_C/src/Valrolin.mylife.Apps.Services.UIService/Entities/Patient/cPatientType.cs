/*
 * Derives pump, pen and device-version flags from a therapy type and the active device. IsPumpUser
 * is true only for CSII therapy, and IsPenUser is its negation. IsGarvodor also requires
 * GarvodorVersion to be something other than Unknown.
 */
namespace Valrolin.mylife.Apps.Services.UIService.Entities.Patient
{
    using System;
    using Valrolin.mylife.Apps.Services.Storage.ORM;
    using Valrolin.mylife.Apps.Services.DeviceImport.Helper;
    using Valrolin.mylife.Apps.Resources.Constants;

    public class cPatientType
    {
        internal cPatientType(eDiabetesTherapyType poTherapyType, cPatientDevice poActivePatientDevice)
        {
            this.TherapyType = poTherapyType;
            this.ActiveDevice = poActivePatientDevice;
        }

        public eDiabetesTherapyType TherapyType { get; private set; }

        internal cPatientDevice ActiveDevice { get; private set; }
        /// <summary>
        /// Null when no active device is set.
        /// </summary>
        public Guid? ActiveDeviceId => this.ActiveDevice?.DeviceId;

        public bool IsPumpUser
        {
            get { return this.TherapyType == eDiabetesTherapyType.CSII; }
        }
        public bool IsPenUser
        {
            get { return !this.IsPumpUser; }
        }

        public bool IsGarvodor
        {
            get { return this.IsPumpUser && (this.GarvodorVersion != eGarvoDorVersion.Unknown); }
        }

        public eGarvoDorVersion GarvodorVersion
        {
            // Recomputed through cDeviceImportHelper on each read, so the result follows the
            // current ActiveDevice.
            get { return Services.DeviceImport.Helper.cDeviceImportHelper.ConvertMasterSoftwareVersion(this.ActiveDevice); }
        }
    }
}

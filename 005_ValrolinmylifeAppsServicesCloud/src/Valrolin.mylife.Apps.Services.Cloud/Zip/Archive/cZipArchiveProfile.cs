/*
 * A zip archive of a patient profile with four entries: patient, device mappings, event types and
 * bolus calculator settings. All four are tied to the same patient id. From bytes, the id is read
 * from the entry with the PATIENT prefix, or is Guid.Empty if there is none. From a cPatientDTO,
 * the entries use its Id, the patient itself is put, and each of the other three parts is put only
 * if it is not null.
 */
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Exception;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Serialization;
using System;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Archive
{
    public class cZipArchiveProfile : aZipArchive
    {
        private const string FILE_NAME_FORMAT_BEFORE_CRC = "patient_{0}_";
        private const string FILE_NAME_FORMAT_AFTER_CRC = ".mylife";

        public cZipArchiveProfile(byte[] paData) : base(paData)
        {
            Guid loPatient;
            try {
                loPatient = aZipEntry<cPatientDTO>.ExtractPatientId(cConstants.cZipEntryPrefix.PATIENT, Archive);
            }
            catch (cZipFileLoadNoZipEntryException) {
                loPatient = Guid.Empty;
            }
            // Both constructors go through CreateZipEntries, so none of the four entry properties
            // is null after construction.
            CreateZipEntries(loPatient);
        }

        public cZipArchiveProfile(cPatientDTO poPatient)
        {
            // The entries must exist before any Put call. A null poPatient throws here.
            CreateZipEntries(poPatient.Id);
            ZipEntryPatient.PutObject(poPatient);
            // A null Devices, EventTypes or BoluscalcSettings puts nothing into its entry.
            if (poPatient.Devices != null)
                ZipEntryDevices.PutList(poPatient.Devices);
            if (poPatient.EventTypes != null)
                ZipEntryEventTypes.PutList(poPatient.EventTypes);
            if (poPatient.BoluscalcSettings != null)
                ZipEntryBolusCalcSettings.PutObject(poPatient.BoluscalcSettings);
        }

        /// <summary>
        /// Each entry is given this archive and the patient id.
        /// </summary>
        private void CreateZipEntries(Guid poPatientId)
        {
            ZipEntryPatient = new cZipEntryPatient(this, poPatientId);
            ZipEntryDevices = new cZipEntryDeviceMapping(this, poPatientId);
            ZipEntryEventTypes = new cZipEntryEventType(this, poPatientId);
            ZipEntryBolusCalcSettings = new cZipEntryBolusCalcSettings(this, poPatientId);
        }

        public aZipEntry<cPatientDTO> ZipEntryPatient { get; private set; }

        public aZipEntry<cDeviceDTO> ZipEntryDevices { get; private set; }

        public aZipEntry<cEventTypeDTO> ZipEntryEventTypes { get; private set; }

        public aZipEntry<cBoluscalcSettingsDTO> ZipEntryBolusCalcSettings { get; private set; }
    }
}

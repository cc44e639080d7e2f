/*
 * Wraps a zip archive of device readout uploads for one patient behind a single typed entry. Built
 * from bytes, the archive goes to the base constructor, the patient id is extracted from the entry
 * with prefix "devicereadout", and the first stored record must carry that same id. Built from a
 * list, the entry is created for the given patient and the list is put into it.
 */
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Exception;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Serialization;
using System;
using System.Collections.Generic;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Archive
{
    public class cZipArchiveDeviceReadout : aZipArchive
    {
	    private const string FILE_NAME_FORMAT_BEFORE_CRC = "devicereadout_{0}_";
        private const string FILE_NAME_FORMAT_AFTER_CRC = ".mylife";


        public cZipArchiveDeviceReadout(byte[] paData) : base(paData)
        {
            Guid loPatient;
            try {
                loPatient = aZipEntry<cDeviceUploadDTO>.ExtractPatientId("devicereadout", Archive);
            }
            catch (cZipFileLoadNoZipEntryException) {
                // With no matching entry, Guid.Empty is used and construction goes on instead of
                // failing.
                loPatient = Guid.Empty;
            }
            ZipEntryDeviceReadout = new cZipEntryDeviceReadout(this, loPatient);

	        cDeviceUploadDTO firstDTO;
            // Only the first record is compared; when TryGetObject returns false the check is
            // skipped.
            if (ZipEntryDeviceReadout.TryGetObject(out firstDTO)) {
	            if (firstDTO.PatientId != loPatient)
		            throw new InvalidOperationException("patient id " + loPatient + " extracted from the zip entry name does not match the id in the first entry " + firstDTO.PatientId);
            }
        }

        public cZipArchiveDeviceReadout(List<cDeviceUploadDTO> poPumpSettings, Guid poPatientId)
        {
            ZipEntryDeviceReadout = new cZipEntryDeviceReadout(this, poPatientId);
            ZipEntryDeviceReadout.PutList(poPumpSettings);
        }

        public aZipEntry<cDeviceUploadDTO> ZipEntryDeviceReadout { get; private set; }
    }
}

/*
 * A zip archive with one entry of events for one patient. It is built either from received bytes
 * or from a list of events and a patient id. From bytes, the patient id is read from the entry
 * with the EVENT prefix.
 */
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Exception;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Serialization;
using System;
using System.Collections.Generic;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip.Archive
{
    public class cZipArchiveEvent : aZipArchive
    {
        private const string FILE_NAME_FORMAT_BEFORE_CRC = "EVT_{0}_";
        private const string FILE_NAME_FORMAT_AFTER_CRC = ".mylife";

        public cZipArchiveEvent(byte[] paData) : base(paData)
        {
            Guid loPatient;
            try {
                // An archive without an event entry still loads, with Guid.Empty as the patient
                // id.
                loPatient = aZipEntry<cEventDTO>.ExtractPatientId(cConstants.cZipEntryPrefix.EVENT, Archive);
            }
            catch (cZipFileLoadNoZipEntryException) {
                loPatient = Guid.Empty;
            }
            ZipEntryEvent = new cZipEntryEvent(this, loPatient);
        }

        public cZipArchiveEvent(List<cEventDTO> poEvents, Guid poPatientId)
        {
            // The entry must exist before PutList fills it with the events.
            ZipEntryEvent = new cZipEntryEvent(this, poPatientId);
            ZipEntryEvent.PutList(poEvents);
        }

        public aZipEntry<cEventDTO> ZipEntryEvent { get; private set; }
    }
}

/*
 * Maps PATIENT.DEVICE rows that link a device, keyed by DeviceId, to a patient, recording when it
 * was added and removed. Both date setters tag an Unspecified value as Utc, and a null RemoveDate
 * stays null.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table(TABLE_NAME)]
    public class cPatientDevice
    {
        public const string TABLE_NAME = "PATIENT.DEVICE";

        public const string COLUMN_PatientId = "PatientId";


        [PrimaryKey]
        public Guid DeviceId { get; set; }

        public int DeviceTypeId { get; set; }

        public string SerialNumber { get; set; }

        public string Version { get; set; }


        /// <summary>
        /// Indexed but given no Column attribute; the default column name already equals
        /// COLUMN_PatientId.
        /// </summary>
        [Indexed]
        public Guid PatientId { get; set; }

        DateTime mdtAddDate;
        public DateTime AddDate
        {
            set { mdtAddDate = value.AsUTCIfUnspecified(); }
            get { return mdtAddDate; }

        }

        DateTime? mdtRemoveDate;
        public DateTime? RemoveDate
        {
            set { mdtRemoveDate = (value == null) ? null : (DateTime?)value.Value.AsUTCIfUnspecified(); }
            get { return mdtRemoveDate; }
        }

        public bool Active { get; set; }

        public Guid? LastDeviceImportId { get; set; }

    }
}

using System;
using SQLite;


namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table(TABLE_NAME)]
    public class cDeviceUpload
    {
        public const string TABLE_NAME = "DEVICE_UPLOAD";

        public const string COLUMN_PatientId = "PatientId";

        /// <summary>
        /// The Guid key is not generated here and must be set before insert.
        /// </summary>
        [PrimaryKey]
        public Guid Id { get; set; }

        /// <summary>
        /// Indexed for per-patient lookups of uploads.
        /// </summary>
        [Indexed, Column(COLUMN_PatientId)]
        public Guid PatientId { get; set; }

        public string DeviceName { get; set; }

        public int DeviceTypeId { get; set; }

        public string DeviceSerialNumber { get; set; }

        public string Version { get; set; }

        public string ActiveBasalProgramName { get; set; }

        /// <summary>
        /// Unspecified kinds are relabelled as UTC without shifting the clock value; Local or Utc
        /// values are stored unchanged.
        /// </summary>
        DateTime mdtUploadDateTime;
        public DateTime UploadDateTime
        {
            set { mdtUploadDateTime = value.AsUTCIfUnspecified(); }
            get { return mdtUploadDateTime; }

        }

        //extract device settings for configs to JSon class and save as JSon string
        public string DeviceSettings { get; set; }

        //time delta between UploadDateTime and series.UploadDate in seconds
        public long TimeDeltaInSeconds { get; set; }
    }
}

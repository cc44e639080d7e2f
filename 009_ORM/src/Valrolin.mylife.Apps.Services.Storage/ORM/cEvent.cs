using System;
using System.Linq;
using Newtonsoft.Json;
using SQLite;
using Valrolin.mylife.Apps.Resources.Constants;


namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table(TABLE_NAME)]
    public class cEvent
    {
        public const string TABLE_NAME = "EVENT";

        public const string COLUMN_PatientId = "PatientId";

        /// <summary>
        /// The column name differs from the property name, and the raw SQL in DeleteEventsForMonth
        /// uses this column name.
        /// </summary>
        public const string COLUMN_EventDateTime = "EventDateTime";

        // UI services (010): the value of an event that ends a pump state (the GarvoDor's DELIVERY_STATUS_CHANGED); the logbook leaves it out
        public enum eTerminalType
        {
            DeliveryStatusChange = 150
        }

        /// <summary>
        /// A new instance starts with the current UTC time as its edit stamp. Values read from the
        /// table replace it.
        /// </summary>
        public cEvent()
        {
            mdtLastEditTimeStampUTC = DateTime.UtcNow;
        }

        [PrimaryKey]
        public Guid EventId { get; set; }

        DateTime mdtEventDateTimeUTC;
        [Indexed, Column(COLUMN_EventDateTime)]
        public DateTime EventDateTimeUTC
        {
            set { mdtEventDateTimeUTC = value.AsUTCIfUnspecified(); }
            get { return mdtEventDateTimeUTC; }

        }


        DateTime mdtLastEditTimeStampUTC;
        /// <summary>
        /// The repository compares this stamp to decide which of two doublets is kept.
        /// </summary>
        [Column("LastEditTimeStamp")]
        public DateTime LastEditTimeStampUTC
        {
            set { mdtLastEditTimeStampUTC = value.AsUTCIfUnspecified(); }
            get { return mdtLastEditTimeStampUTC; }
        }

        /// <summary>
        ///  'false' means event comes from RestAPI, if 'true' the event was manually changed within the app
        /// </summary>
        public bool EventSourceIsManualEntry { get; set; }

        public int EventTypeId { get; set; }

        public string InformationFromDevice { get; set; }

        [Indexed, Column(COLUMN_PatientId)]
        public Guid PatientId { get; set; }

        public string UserComment { get; set; }

        public string Value { get; set; }

        public int BgValueType { get; set; }

        public string Marker { get; set; }

        /// <summary>
        /// yes, for *deletes* we still need to store the event (and then we set the Deleted flag to true)
        /// This is because of the unique index on pump, timestamp, index therefore we send the event to the
        /// cloud including the Deleted flag..
        /// </summary>
        public bool Deleted { get; set; }

        /// <summary>
        /// The index the event has on the device
        /// </summary>
        public uint? IndexOnDevice { get; set; }

        public Guid? DeviceId { get; set; }

        /// <summary>
        /// DeleteRunningEvents soft-deletes the stored running events that have no doublet in the
        /// imported set.
        /// </summary>
        public bool IsRunning { get; set; }

        public bool NotForIOB { get; set; }
    }
}

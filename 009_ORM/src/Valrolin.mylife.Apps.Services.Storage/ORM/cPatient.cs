/*
 * Maps PATIENT rows holding the identity, contact details, body data, consent and sync bookkeeping
 * of one patient. Each nullable date property wraps a backing field. Its setter keeps null as null
 * and gives an Unspecified value a kind without shifting its ticks. That kind is Local for the
 * date of birth and Utc for the sync and consent times. The column constants match the Column
 * attributes on IsSyncRequired and the two sync timestamps.
 */
using System;
using Newtonsoft.Json;
using SQLite;
using Valrolin.mylife.Apps.Resources.Constants;


namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    /// <summary>
    /// The literal repeats TABLE_NAME, so both must change together.
    /// </summary>
    [Table("PATIENT")]
    public class cPatient
    {
        public const string TABLE_NAME = "PATIENT";

        public const string COLUMN_IsSyncRequired = "IsSyncRequired";

        public const string COLUMN_LastServerSyncTimeStampUTC = "LastServerSyncTimeStampUTC";

        public const string COLUMN_LastClientSyncTimeStampUTC = "LastClientSyncTimeStampUTC";

        [PrimaryKey]
        public Guid Id { get; set; }

        /// <summary>
        /// Stored separately from the local primary key Id; nothing in this class links the two
        /// values.
        /// </summary>
        public Guid OnlineId { get; set; }

        public Guid OnlineUserId { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string EmailAddress { get; set; }

        public string PhoneNumber1 { get; set; }

        public string PhoneNumber2 { get; set; }

        public string Street { get; set; }

        public string Notes { get; set; }

        DateTime? mdtDateOfBirthLocalDate;
        public DateTime? DateOfBirthLocalDate
        {
            // Marked Local rather than Utc, so an Unspecified date read back keeps its clock time,
            // for example midnight stays midnight, now tagged Local.
            set { mdtDateOfBirthLocalDate = (value == null) ? null : (DateTime?)value.Value.AsLocalIfUnspecified(); }
            get { return mdtDateOfBirthLocalDate; }
        }

        public eGender Gender { get; set; }

        public decimal Height { get; set; }

        public decimal Weight { get; set; }

        /// <summary>
        /// Both sync timestamps use explicit column names that match the constants above, and their
        /// setters tag Unspecified values as Utc.
        /// </summary>
        DateTime? mdtLastClientSyncTimeStampUTC;
        [Column(COLUMN_LastClientSyncTimeStampUTC)]
        public DateTime? LastClientSyncTimeStampUTC
        {
            set { mdtLastClientSyncTimeStampUTC = (value == null) ? null : (DateTime?)value.Value.AsUTCIfUnspecified(); }
            get { return mdtLastClientSyncTimeStampUTC; }
        }

        DateTime? mdtLastServerSyncTimeStampUTC;
        [Column(COLUMN_LastServerSyncTimeStampUTC)]
        public DateTime? LastServerSyncTimeStampUTC
        {
            set { mdtLastServerSyncTimeStampUTC = (value == null) ? null : (DateTime?)value.Value.AsUTCIfUnspecified(); }
            get { return mdtLastServerSyncTimeStampUTC; }
        }

        /// <summary>
        /// The property comes before its backing field, which C# allows; it handles null and
        /// Unspecified kinds the same way as the sync stamps.
        /// </summary>
        public DateTime? PatientConsentConfirmedDateUTC
        {
            set { mdtPatientConsentConfirmedDateUTC = (value == null) ? null : (DateTime?)value.Value.AsUTCIfUnspecified(); }
            get { return mdtPatientConsentConfirmedDateUTC; }
        }

        DateTime? mdtPatientConsentConfirmedDateUTC;

        [Column(COLUMN_IsSyncRequired)]
        public bool IsSyncRequired { get; set; }

    }
}

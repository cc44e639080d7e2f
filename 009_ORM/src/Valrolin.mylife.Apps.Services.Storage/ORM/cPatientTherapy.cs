/*
 * Maps one PATIENT.THERAPY row per patient, keyed by PatientId, holding the therapy and diabetes
 * types, insulin names, the physician, and the diagnosis, start and end dates. Each date setter
 * keeps null and tags an Unspecified value as Utc without shifting its ticks.
 */
using System;
using Newtonsoft.Json;
using SQLite;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    /// <summary>
    /// The literal repeats TABLE_NAME, so the two must stay equal.
    /// </summary>
    [Table("PATIENT.THERAPY")]
    public class cPatientTherapy
    {
        public const string TABLE_NAME = "PATIENT.THERAPY";

        public const string COLUMN_PatientId = "PatientId";

        [PrimaryKey,Column(COLUMN_PatientId)]
        public Guid PatientId { get; set; }

        public eDiabetesTherapyType DiabetesTherapyType { get; set; }

        public eDiabetesType DiabetesType { get; set; }

        DateTime? mdtDiagnosisDate;
        /// <summary>
        /// The diagnosis date is tagged Utc here, while cPatient tags the date of birth Local; a
        /// midnight value stays midnight either way because only the kind changes.
        /// </summary>
        public DateTime? DiagnosisDate
        {
            set { mdtDiagnosisDate = (value == null) ? null : (DateTime?)value.Value.AsUTCIfUnspecified(); }
            get { return mdtDiagnosisDate; }
        }

        public string Insulin { get; set; }

        public string LongActingInsulin { get; set; }

        public string NameOfPhysician { get; set; }

        public string ShortActingInsulin { get; set; }

        DateTime? mdtTherapyEnd;
        public DateTime? TherapyEnd
        {
            set { mdtTherapyEnd = (value == null) ? null : (DateTime?)value.Value.AsUTCIfUnspecified(); }
            get { return mdtTherapyEnd; }
        }

        DateTime? mdtTherapyStart;
        public DateTime? TherapyStart
        {
            set { mdtTherapyStart = (value == null) ? null : (DateTime?)value.Value.AsUTCIfUnspecified(); }
            get { return mdtTherapyStart; }
        }

        public string Notes { get; set; }
    }
}

/*
 * Maps one PATIENT.PROFILE row per patient, keyed by PatientId. It holds grading thresholds for
 * average glucose, reading frequency, hypo counts and standard deviation. It also holds the hypo,
 * lower target, upper target and hyper glucose limits, and the bounds of the day parts from night
 * to after dinner. Each From/To pair of longs bounds one part of the day, with no unit fixed in
 * this class.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table(TABLE_NAME)]
    public class cPatientProfile
    {
        public const string TABLE_NAME = "PATIENT.PROFILE";

        public const string COLUMN_PatientId = "PatientId";

        [PrimaryKey, Column(COLUMN_PatientId)]
        public Guid PatientId { get; set; }

        public decimal AvBloodGlucoseReadingExcellentSmallerThan { get; set; }

        public decimal AvBloodGlucoseReadingGoodSmallerThan { get; set; }

        /// <summary>
        /// Stored as a string, unlike the two decimal average thresholds above it, so a reader must
        /// parse it before comparing.
        /// </summary>
        public string AvBloodGlucoseReadingSatisfactorySmallerThan { get; set; }

        /// <summary>
        /// The four frequency thresholds are ints with GreaterThan names, while the average, hypo
        /// count and deviation thresholds carry SmallerThan names.
        /// </summary>
        public int FrequencyBgExcellentGreaterThan { get; set; }

        public int FrequencyBgGoodGreaterThan { get; set; }

        public int FrequencyBgSatisfactoryGreaterThan { get; set; }

        public int FrequencyBgPoorGreaterThan { get; set; }

        public decimal GlucoseHyper { get; set; }

        public decimal GlucoseTargetLower { get; set; }

        public decimal GlucoseTargetUpper { get; set; }

        public decimal GlucoseHypo { get; set; }

        public int AvNumberOfHyposExcellentSmallerThan { get; set; }

        public int AvNumberOfHyposGoodSmallerThan { get; set; }

        public int AvNumberOfHyposSatisfactorySmallerThan { get; set; }

        public decimal StandardDeviationExcellentSmallerThan { get; set; }

        public decimal StandardDeviationGoodSmallerThan { get; set; }

        public decimal StandardDeviationSatisfactorySmallerThan { get; set; }

        /// <summary>
        /// A single string holds all tracked event type ids; its format is whatever the writing
        /// code puts in.
        /// </summary>
        public string TrackedEventTypeIDs { get; set; }

        public long NightTimeRangeFrom { get; set; }

        public long NightTimeRangeTo { get; set; }

        public long BeforeBreakfastTimeRangeFrom { get; set; }

        public long BeforeBreakfastTimeRangeTo { get; set; }

        public long AfterBreakfastTimeRangeFrom { get; set; }

        public long AfterBreakfastTimeRangeTo { get; set; }

        public long BeforeLunchTimeRangeFrom { get; set; }

        public long BeforeLunchTimeRangeTo { get; set; }

        public long AfterLunchTimeRangeFrom { get; set; }

        public long AfterLunchTimeRangeTo { get; set; }

        public long BeforeDinnerTimeRangeFrom { get; set; }

        public long BeforeDinnerTimeRangeTo { get; set; }

        public long AfterDinnerTimeRangeFrom { get; set; }

        public long AfterDinnerTimeRangeTo { get; set; }
    }
}

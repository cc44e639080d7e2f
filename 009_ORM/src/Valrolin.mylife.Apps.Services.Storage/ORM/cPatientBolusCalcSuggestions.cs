/*
 * Maps stored bolus calculator results. Each row keeps the suggested meal, correction and total
 * boluses alongside the inputs and settings used at TimeStamp. Id is generated by the database,
 * and PatientId is indexed.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table(TABLE_NAME)]
    public class cPatientBolusCalcSuggestions
    {
        public const string TABLE_NAME = "PATIENT.BOLUSCALC.SUGGESTIONS";

        public const string COLUMN_PatientId = "PatientId";


        [PrimaryKey, AutoIncrement]
        public int? Id { get; set; }

        [Indexed, Column(COLUMN_PatientId)]
        public Guid PatientId { get; set; }

        /// <summary>
        /// Unlike the wrapped timestamps in other mappings, TimeStamp is stored with whatever kind
        /// the caller sets.
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// The meal, correction, IoB, glucose and carb parts are nullable, while TotalBolusInU is
        /// not, so an unset total stores 0.
        /// </summary>
        public decimal? MealBolusInU { get; set; }

        public decimal? CorrectionBolusInU { get; set; }

        public decimal TotalBolusInU { get; set; }

        public decimal? IoBInU { get; set; }

        public decimal? BloodGlucoseInMgPerDL { get; set; }

        public decimal? CarbohydratesInG { get; set; }

        public decimal TargetBloodGlucoseInMgPerDL { get; set; }

        public decimal CorrectionFactorInMgPerDLPerU { get; set; }

        public decimal ICRatioInGCarbs { get; set; }

        public int DurationOfInsulinActivityInMin { get; set; }
        }
}

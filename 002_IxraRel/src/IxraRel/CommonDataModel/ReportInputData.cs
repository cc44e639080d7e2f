/*
 * Holds report input in memory: callers fill the settable reading collections, and each Get method
 * narrows one collection to a time window. Three private filter helpers share the same logic and
 * differ only in the value type they are constrained to (decimal, nullable decimal, int), so each
 * reading type goes to the helper its value type fits. A collection left null gives an empty
 * result rather than null. Results are deferred LINQ queries over the stored collections and are
 * filtered only when enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxraRel.CommonDataModel {
    public class ReportInputData : IReportInputData {
        public DateTime EndDate { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Defaults to None when the caller sets nothing.
        /// </summary>
        public eCountryRestrictedURL CountryRestrictedURL { get; set; } = eCountryRestrictedURL.None;
        public IEnumerable<BasalrateValue> BasalrateValues { get; set; }
        public IEnumerable<BasalValue> PenBasalValues { get; set; }
        public IEnumerable<BgValue> BgValues { get; set; }
        public IEnumerable<BolusValue> BolusValues { get; set; }
        public IEnumerable<CarbValue> CarbValues { get; set; }
        public IEnumerable<ExerciseDurationValue> ExerciseDurationValues { get; set; }
        public IStatisticsConfiguration Configuration { get; set; }
        public IPatient Patient { get; set; }

        public IEnumerable<BgValue> GetBgValues(DateTime from, DateTime to) {
            // The int-constrained helper requires BgValue to implement IMedicalValue<int>; carb
            // and exercise values use that helper as well.
            return this.FilterByDateInt(this.BgValues, from, to);
        }

        public IEnumerable<BasalrateValue> GetBasalrateValues(DateTime from, DateTime to) {
            // Basal rate values carry a nullable decimal, so they need their own helper with a
            // decimal? constraint.
            return this.FilterByDateNullable(this.BasalrateValues, from, to);
        }

        public IEnumerable<BasalValue> GetPenBasalValues(DateTime from, DateTime to) {
            // Pen basal and bolus values derive from MedicalValue<decimal>, the constraint of the
            // plain FilterByDate.
            return this.FilterByDate(this.PenBasalValues, from, to);
        }

        public IEnumerable<BolusValue> GetBolusValues(DateTime from, DateTime to) {
            return this.FilterByDate(this.BolusValues, from, to);
        }

        public IEnumerable<CarbValue> GetCarbValues(DateTime from, DateTime to) {
            return this.FilterByDateInt(this.CarbValues, from, to);
        }

        public IEnumerable<ExerciseDurationValue> GetExerciseDurationValues(DateTime from, DateTime to) {
            return this.FilterByDateInt(this.ExerciseDurationValues, from, to);
        }

        private IEnumerable<T> FilterByDate<T>(IEnumerable<T> data, DateTime from, DateTime to) where T : MedicalValue<decimal> {
            // Both bounds are inclusive: with from 00:00:00 and to 23:59:59, a reading at exactly
            // 23:59:59 is kept. On null data, ?. short-circuits and ?? supplies an empty array, so
            // callers can always enumerate.
            return data?.Where(elem => elem.Timestamp >= from && elem.Timestamp <= to) ?? new T[0];
        }

        private IEnumerable<T> FilterByDateNullable<T>(IEnumerable<T> data, DateTime from, DateTime to) where T : MedicalValue<decimal?> {
            // Same inclusive filter as FilterByDate; only the constraint differs, to accept
            // decimal? values.
            return data?.Where(elem => elem.Timestamp >= from && elem.Timestamp <= to) ?? new T[0];
        }

        private IEnumerable<T> FilterByDateInt<T>(IEnumerable<T> data, DateTime from, DateTime to) where T : IMedicalValue<int> {
            // Constrained to the interface, not a base class; if from is later than to, no element
            // passes.
            return data?.Where(elem => elem.Timestamp >= from && elem.Timestamp <= to) ?? new T[0];
        }
    }
}

/*
 * Checks report input before use and throws on the first problem found: null input, then any entry
 * timestamped outside StartDate to EndDate, then negative values, then any series not sorted
 * newest first. Each check fetches every series (basal rates, glucose, bolus, carbs, exercise) by
 * calling the input's getters with DateTime.MinValue and MaxValue, so nothing is filtered out. The
 * per-series checks are joined with || or &&, so evaluation stops at the first series that decides
 * the result.
 */
using System;
using System.Linq;
using IxraRel.CommonDataModel;

namespace IxraRel.Services
{
    internal class ValidationService : IValidationService
    {
        public void Validate(IReportInputData reportInputData)
        {
            if (reportInputData == null)
            {
                throw new ArgumentNullException(nameof(reportInputData));
            }

            if (InputHasEntriesOutSideDateRange(reportInputData))
            {
                throw new ArgumentException($"data contains entries outside of specified range {reportInputData.StartDate}-{reportInputData.EndDate}", nameof(reportInputData));
            }

            if (InputHasNegativeValues(reportInputData))
            {
                throw new ArgumentException("data contains entries with negative values", nameof(reportInputData));
            }

            if (!InputIsOrderedByDateInDescendingOrder(reportInputData))
            {
                throw new ArgumentException("data is not sorted in descending order", nameof(reportInputData));
            }
        }

        internal bool InputHasEntriesOutSideDateRange(IReportInputData data)
        {
            var hasOutOfRange = HasValuesOutOfTimeRange(data, GetAllValues(data.GetBasalrateValues)) ||
                                HasValuesOutOfTimeRange(data, GetAllValues(data.GetBgValues)) ||
                                HasValuesOutOfTimeRange(data, GetAllValues(data.GetBolusValues)) ||
                                HasValuesOutOfTimeRange(data, GetAllValues(data.GetCarbValues)) ||
                                HasValuesOutOfTimeRange(data, GetAllValues(data.GetExerciseDurationValues));
            return hasOutOfRange;
        }
        
        /// <summary>
        /// Passes the widest possible range so the getter returns the whole series.
        /// </summary>
        private static T GetAllValues<T>(Func<DateTime, DateTime, T> fnGetValues)
        {
            return fnGetValues(DateTime.MinValue, DateTime.MaxValue);
        }
        
        private static bool HasValuesOutOfTimeRange<T>(IReportInputData data, System.Collections.Generic.IEnumerable<IMedicalValue<T>> basalrateValues)
        {
            // Bounds are inclusive: an entry stamped exactly at StartDate or EndDate passes.
            return basalrateValues.Any(v => v.Timestamp < data.StartDate || v.Timestamp > data.EndDate);
        }
        
        internal bool InputHasNegativeValues(IReportInputData data)
        {
            return HasNegativeValues(data.GetBolusValues) ||
                   HasNegativeValues(data.GetBasalrateValues) ||
                   GetAllValues(data.GetBgValues).Any(v => v.Value < 0) ||
                   GetAllValues(data.GetCarbValues).Any(v => v.Value < 0) ||
                   GetAllValues(data.GetExerciseDurationValues).Any(v => v.Value < 0);
        }
        
        private static bool HasNegativeValues<T>(Func<DateTime, DateTime, System.Collections.Generic.IEnumerable<MedicalValue<T>>> fnGetValues)
        {
            return GetAllValues(fnGetValues).Any(v => System.Convert.ToDouble(v.Value) < 0);
        }
        
        internal bool InputIsOrderedByDateInDescendingOrder(IReportInputData data)
        {
            return IsOrderedByTimeStampDescending(data.GetBolusValues) &&
                   IsOrderedByTimeStampDescending(data.GetBasalrateValues) &&
                   IsOrderedByTimeStampDescending(data.GetBgValues) &&
                   IsOrderedByTimeStampDescending(data.GetCarbValues) &&
                   IsOrderedByTimeStampDescending(data.GetExerciseDurationValues);
        }
        
        private static bool IsOrderedByTimeStampDescending<T>(Func<DateTime, DateTime, System.Collections.Generic.IEnumerable<IMedicalValue<T>>> bolusValues)
        {
            var values = GetAllValues(bolusValues);
            // Pairs each entry with the next one and requires the first to be no older; equal
            // timestamps pass, e.g. 10:00, 9:00, 9:00 gives pairs (10:00, 9:00) and (9:00, 9:00),
            // both accepted. Empty or single-entry series pass because no pairs exist. The
            // sequence is enumerated twice.
            return values.Zip(values.Skip(1), (first, second) => new { First = first, Second = second }).All(pair => pair.First.Timestamp >= pair.Second.Timestamp);
        }
    }
}

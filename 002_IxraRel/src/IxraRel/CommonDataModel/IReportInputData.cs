/*
 * Holds everything a report reads: configuration, patient, reporting start and end dates, and a
 * country URL choice. Per-type accessors return readings timestamped within a from–to window.
 */
using System;
using System.Collections.Generic;

namespace IxraRel.CommonDataModel {
    public interface IReportInputData {
        IStatisticsConfiguration Configuration { get; set; }
        IPatient Patient { get; set; }
        DateTime EndDate { get; set; }
        DateTime StartDate { get; set; }
        eCountryRestrictedURL CountryRestrictedURL { get; set; }

        /// <summary>
        /// The window is a parameter on each call, separate from StartDate and EndDate, so the same
        /// input can be queried for sub-ranges such as single days.
        /// </summary>
        IEnumerable<BasalrateValue> GetBasalrateValues(DateTime from, DateTime to);
        IEnumerable<BasalValue> GetPenBasalValues(DateTime from, DateTime to);
        IEnumerable<BgValue> GetBgValues(DateTime from, DateTime to);
        IEnumerable<BolusValue> GetBolusValues(DateTime from, DateTime to);
        IEnumerable<CarbValue> GetCarbValues(DateTime from, DateTime to);
        IEnumerable<ExerciseDurationValue> GetExerciseDurationValues(DateTime from, DateTime to);
    }
}

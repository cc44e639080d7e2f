/*
 * Computes statistics from report input over a from–to window: blood glucose averages, spread and
 * hypo counts, insulin sums, basal/bolus splits and per-day averages, plus carb and exercise
 * totals. Most methods take the input and window and return a single number. GetTargetPercentage
 * instead returns below, within and above shares as one object.
 */
using IxraRel.CommonDataModel;
using System;
using System.Collections.Generic;

namespace IxraRel.Services {
    public interface ICalculationService {
        decimal GetAverageBgReadings(IReportInputData reportInputData, DateTime from, DateTime to);

        decimal GetAverageBgValue(IReportInputData reportInputData, DateTime from, DateTime to);

        decimal GetAveragePenBasalPerDay(IReportInputData reportInputData, DateTime from, DateTime to);

        /// <summary>
        /// The only member that does not take report input; it works on any supplied sequence of
        /// doubles and returns a decimal.
        /// </summary>
        decimal GetStandardDeviation(IEnumerable<double> values);

        decimal GetBolusSum(IReportInputData reportInputData, DateTime from, DateTime to);

        decimal GetBasalSum(IReportInputData reportInputData, DateTime from, DateTime to);

        decimal GetPenBasalSum(IReportInputData reportInputData, DateTime from, DateTime to);

        decimal GetTotalInsulinSum(IReportInputData reportInputData, DateTime from, DateTime to);

        decimal GetBasalPercentage(IReportInputData reportInputData, DateTime from, DateTime to);

        decimal GetBolusPercentage(IReportInputData reportInputData, DateTime from, DateTime to);

        decimal GetAverageInsulinPerDay(IReportInputData reportInputData, DateTime from, DateTime to);

        decimal GetAverageBolusPerDay(IReportInputData reportInputData, DateTime from, DateTime to);

        decimal GetAverageBasalPerDay(IReportInputData reportInputData, DateTime from, DateTime to);

        ITargetPercentage GetTargetPercentage(IReportInputData reportInputData, DateTime from, DateTime to);

        /// <summary>
        /// Carb and exercise totals are int, like the int values of their readings; the hypo result
        /// is a count of readings.
        /// </summary>
        int GetCarbsSum(IReportInputData reportInputData, DateTime from, DateTime to);

        int GetExcerciseSum(IReportInputData reportInputData, DateTime from, DateTime to);

        int GetBgValueBelowHypoLimitCount(IReportInputData reportInputData, DateTime from, DateTime to);

        decimal GetStandardDeviationBg(IReportInputData reportInputData, DateTime from, DateTime to);
    }
}

/*
 * Computes the statistics shown in reports from an IReportInputData source: blood glucose
 * averages, spread, target and hypo counts, and insulin, carb and exercise sums and per-day
 * averages. Every public method checks its input for null and then asks the source for values in
 * the given range, so methods that combine others (total insulin, percentages, per-day averages)
 * fetch the same ranges again. Values are rounded through the decimal-place constants for each
 * kind of data, mostly value by value before summing via CalculationUtils. Several methods report
 * an empty or zero-length input with a sentinel such as -1 or 0.1 instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxraRel.CommonDataModel;

namespace IxraRel.Services
{
	public class CalculationService : ICalculationService
	{
		/// <summary>
		/// Used only by CalculateAveragePerDay as the threshold below which a span counts as zero
		/// days.
		/// </summary>
		private const double DoubleTolerance = 0.00001;
		private const int CarbDecimalPlaces = 0;
		private const int BolusDecimalPlaces = 1;
		private const int BasalDecimalPlaces = 2;
		private const int PenBasalDecimalPlaces = 1;
		private const int ExerciseDecimalPlaces = 0;
		private const int BasalSumDecimalPlaces = 1;

		/// <summary>
		/// Static, so one value is shared by all instances; GetAverageBgValue sets it on each call
		/// from the configured BG unit (0 places for mg/dl, 1 otherwise) before using it.
		/// </summary>
		private static int BgDecimalPlaces;

		public decimal GetAverageBgReadings(IReportInputData reportInputData, DateTime from, DateTime to)
		{
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      var bgValues = reportInputData.GetBgValues(from, to);
      var diffDays = Convert.ToDecimal((to - from).TotalDays);
      // Divides the count by the raw span, without the one-second adjustment used by
      // CalculateAveragePerDay, so 10 readings from 00:00:00 to 23:59:59 give slightly more than
      // 10. A zero or negative span returns 0.1, and the result is not rounded.
      return diffDays > 0M ? bgValues.Count() / diffDays : (decimal) 0.1;
    }

		public decimal GetAverageBgValue(IReportInputData reportInputData, DateTime from, DateTime to)
		{
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      BgDecimalPlaces = reportInputData.Configuration.BgUnit == BgUnit.MgPerDeciliter ? 0 : 1;
      return CalculationUtils.CalculateAverage(reportInputData.GetBgValues(from, to), BgDecimalPlaces);
    }

		/// <summary>
		/// Calculate average insulin per day. Insulin sum is Bolus sum + Basal sum + PenRelatedBasal sum
		/// </summary>
		/// <param name="reportInputData"></param>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <returns></returns>
		public decimal GetAverageInsulinPerDay(IReportInputData reportInputData, DateTime from, DateTime to)
		{
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      // Each part is already rounded to its own precision (bolus and pen basal 1 place, basal 2),
      // so the total is a sum of rounded averages and is not rounded again.
      var bolusPerDay = GetAverageBolusPerDay(reportInputData, from, to);
      var basalPerDay = GetAverageBasalPerDay(reportInputData, from, to);
      var penBasalPerDay = GetAveragePenBasalPerDay(reportInputData, from, to);
      return bolusPerDay + basalPerDay + penBasalPerDay;
    }

    public decimal GetAverageBolusPerDay(IReportInputData reportInputData, DateTime from, DateTime to)
		{
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      var bolusSum = GetBolusSum(reportInputData, from, to);
      return CalculateAveragePerDay(from, to, bolusSum, BolusDecimalPlaces);
    }

    public decimal GetAverageBasalPerDay(IReportInputData reportInputData, DateTime from, DateTime to)
    {
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      var basalSum = GetBasalSum(reportInputData, from, to);
      return CalculateAveragePerDay(from, to, basalSum, BasalDecimalPlaces);
    }

    public decimal GetAveragePenBasalPerDay(IReportInputData reportInputData, DateTime from, DateTime to)
		{
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      var penBasalSum = GetPenBasalSum(reportInputData, from, to);
      return CalculateAveragePerDay(from, to, penBasalSum, PenBasalDecimalPlaces);
    }

    public decimal GetStandardDeviation(IEnumerable<double> values)
    {
      if (values == null || !values.Any())
      {
        return 0M;
      }

      // Population standard deviation, dividing by the count rather than count minus one: for
      // 2,4,4,4,5,5,7,9 the mean is 5, the squared deviations sum to 32, 32 / 8 = 4 and the result
      // is 2.
      var average = values.Average();
      var sumOfPowers = values.Select(val => (val - average) * (val - average)).Sum();
      var stdDev = Math.Sqrt(sumOfPowers / values.Count());
      return Convert.ToDecimal(stdDev);
    }

    public decimal GetBolusSum(IReportInputData reportInputData, DateTime from, DateTime to)
    {
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }
      return CalculationUtils.CalculateSum(reportInputData.GetBolusValues(from, to), BolusDecimalPlaces);
    }

		public int GetCarbsSum(IReportInputData reportInputData, DateTime from, DateTime to)
    {
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }
      // Each carb value is rounded to a whole number before summing, and the decimal sum is then
      // converted to int.
      return Convert.ToInt32(CalculationUtils.CalculateSum(reportInputData.GetCarbValues(from, to), CarbDecimalPlaces));
    }

    public int GetExcerciseSum(IReportInputData reportInputData, DateTime from, DateTime to)
    {
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }
      return Convert.ToInt32(CalculationUtils.CalculateSum(reportInputData.GetExerciseDurationValues(from, to), ExerciseDecimalPlaces));
    }

    public decimal GetBasalSum(IReportInputData reportInputData, DateTime from, DateTime to)
    {
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      // Walks every calendar day from from.Date to to.Date inclusive and always takes whole days,
      // so the time of day in from and to does not narrow the range.
      var sum = 0.0M;
      // Loop over days
      for (var day = from.Date; day.Date <= to.Date; day = day.AddDays(1))
      {
        var currentDayStart = new DateTime(day.Year, day.Month, day.Day, 0, 0, 0);
        var currentDayNextDayStart = currentDayStart.AddDays(1);
        var currentDayEnd = currentDayNextDayStart.AddSeconds(-1);
        var basalrates = reportInputData.GetBasalrateValues(currentDayStart, currentDayEnd).ToList();
        for (var i = 0; i < basalrates.Count; i++)
        {
          var basalrateValue = basalrates.ElementAt(i);
          // Each rate runs until the timestamp of the entry before it in the list, and entry 0
          // runs until the next midnight, so the list is treated as newest first. Example: a rate
          // of 1.0 at 18:00 (index 0) and 0.5 at 06:00 (index 1) give 6 * 1.0 + 12 * 0.5 = 12.0;
          // time before the day's earliest entry adds nothing.
          var nextBasalrategDateTime = i > 0 ? basalrates.ElementAt(i - 1).Timestamp : currentDayNextDayStart;
          var hours = GetDurationInHours(basalrateValue.Timestamp, nextBasalrategDateTime);
          // Hours and rate are each rounded to 2 places before multiplying; only the final sum
          // over all days is rounded to 1 place.
          sum = sum + (Math.Round(hours, BasalDecimalPlaces) * Math.Round(Convert.ToDecimal(basalrateValue.Value), BasalDecimalPlaces));
        }
      }
      return Math.Round(Convert.ToDecimal(sum), BasalSumDecimalPlaces);
    }

    public decimal GetPenBasalSum(IReportInputData reportInputData, DateTime from, DateTime to)
    {
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      return CalculationUtils.CalculateSum(reportInputData.GetPenBasalValues(from, to), PenBasalDecimalPlaces);
    }

    private decimal CalculateAveragePerDay(DateTime from, DateTime to, decimal sum, int decimalPlaces)
    {
      // The end is treated as inclusive to the second, so 00:00:00 to 23:59:59 of one day counts
      // as exactly 1 day. Example: a sum of 24.5 over two such days gives 12.25, which Math.Round
      // (midpoint to even) turns into 12.2 at 1 place.
      var adjustedTo = to.AddSeconds(1);
      var timeSpan = adjustedTo - from;
      var days = timeSpan.TotalDays;
      // A span within DoubleTolerance of zero, such as to one second before from, returns -1
      // instead of dividing.
      if (Math.Abs(days) < DoubleTolerance)
      {
        // Guard against divide by zero
        return -1.0M;
      }
      var roundedAverage = Math.Round(sum / Convert.ToDecimal(days), decimalPlaces);
      return roundedAverage;
    }

    private decimal GetDurationInHours(DateTime currValueTimestamp, DateTime nextValueTimestamp)
    {
      var timeDifference = nextValueTimestamp.Subtract(currValueTimestamp);
      return Convert.ToDecimal(timeDifference.TotalHours);
    }

    public decimal GetTotalInsulinSum(IReportInputData reportInputData, DateTime from, DateTime to)
    {
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      var bolusSum = GetBolusSum(reportInputData, from, to);
      var basalSum = GetBasalSum(reportInputData, from, to);
      var penBasalSum = GetPenBasalSum(reportInputData, from, to);
      // Adds the three separately rounded sums without rounding the result again.
      return bolusSum + basalSum + penBasalSum;
    }

    public decimal GetBasalPercentage(IReportInputData reportInputData, DateTime from, DateTime to)
		{
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      var totalInsulinSum = GetTotalInsulinSum(reportInputData, from, to);
      // The basal share counts both pump basal and pen basal; a zero total returns -1 instead of
      // dividing, and the result is not rounded.
      var basalSum = GetBasalSum(reportInputData, from, to) + GetPenBasalSum(reportInputData, from, to);
      return totalInsulinSum == 0 ? -1 : basalSum / totalInsulinSum * 100;
    }

    public decimal GetBolusPercentage(IReportInputData reportInputData, DateTime from, DateTime to)
		{
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      var totalInsulin = GetTotalInsulinSum(reportInputData, from, to);
      var bolus = GetBolusSum(reportInputData, from, to);
      // Since the total is bolus plus both basal sums, this share and GetBasalPercentage together
      // cover the whole total; a zero total returns -1.
      return totalInsulin == 0 ? -1 : bolus / totalInsulin * 100;
    }

    public ITargetPercentage GetTargetPercentage(IReportInputData reportInputData, DateTime from, DateTime to)
    {
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      var below = 0;
      var above = 0;
      var bgTargetBottomLimit = reportInputData.Patient.TargetBgLower;
      var bgTargetTopLimit = reportInputData.Patient.TargetBgUpper;
      var bgValues = reportInputData.GetBgValues(from, to);
      // With no readings all three percentages are -1.
      if (!bgValues.Any())
      {
        return new TargetPercentage { BelowTargetPercent = -1, AboveTargetPercent = -1, WithinTargetPercent = -1 };
      }

      foreach (var bgValue in bgValues)
      {
        // A value equal to either limit counts as within target.
        if (bgValue.Value < bgTargetBottomLimit)
        {
          below++;
        }
        else if (bgValue.Value > bgTargetTopLimit)
        {
          above++;
        }
      }

      // Below and above are rounded to whole percent independently and within takes the remainder,
      // so the three always add up to 100: 1 below and 1 above out of 3 readings give 33, 33 and
      // 34.
      var belowPercent = Math.Round(Convert.ToDecimal((double)below / bgValues.Count() * 100));
      var abovePercent = Math.Round(Convert.ToDecimal((double)above / bgValues.Count() * 100));
      return new TargetPercentage { BelowTargetPercent = belowPercent, AboveTargetPercent = abovePercent, WithinTargetPercent = 100 - belowPercent - abovePercent };
    }

    public int GetBgValueBelowHypoLimitCount(IReportInputData reportInputData, DateTime from, DateTime to)
		{
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      var limitHypo = (decimal)reportInputData.Patient.LimitHypo;
      var hypoCount = 0;

      var bgValues = reportInputData.GetBgValues(from, to);
      foreach (var bgValue in bgValues)
      {
        // Strictly below, so a value equal to LimitHypo is not counted.
        if (bgValue.Value < limitHypo)
        {
          hypoCount++;
        }
      }
      return hypoCount;
    }

    public decimal GetStandardDeviationBg(IReportInputData reportInputData, DateTime from, DateTime to)
		{
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      var allReadings = reportInputData.GetBgValues(from, to);
      // Cast requires every reading to be a BgValue; unlike the BG average, the deviation returned
      // is not rounded.
      var values = allReadings.Cast<BgValue>().Select(val => Convert.ToDouble(val.Value)).ToList();
      return GetStandardDeviation(values);
    }
	}
}

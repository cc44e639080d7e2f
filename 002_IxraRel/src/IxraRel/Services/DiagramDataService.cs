/*
 * Assembles the chart models for reports by pairing raw values from IReportInputData with figures
 * from the injected ICalculationService. GetChartDataBg and GetChartDataInsulin cover a whole
 * range, while GetChartDataTimeLine covers one calendar day and GetChartDataTimeLines builds one
 * model per day. Each property is filled by its own call, so the source is queried for the same
 * range many times per model.
 */
using System;
using System.Collections.Generic;
using IxraRel.CommonDataModel;

namespace IxraRel.Services
{
	public class DiagramDataService : IDiagramDataService
	{
    public ICalculationService CalculationService { get; }

    public DiagramDataService(ICalculationService calculationService)
    {
      CalculationService = calculationService;
    }

    public IChartDataBg GetChartDataBg(IReportInputData reportInputData, DateTime from, DateTime to)
		{
		  if (reportInputData == null)
		  {
		    throw new ArgumentNullException(nameof(reportInputData));
		  }

			// All statistics and the raw list use the same from and to; with no readings the
			// target percentages come back as -1 while the other figures use their own empty-input
			// results.
			return new ChartDataBg
			{
				AverageBg = CalculationService.GetAverageBgValue(reportInputData, from, to),
				AverageReadingsPerDay = CalculationService.GetAverageBgReadings(reportInputData, from, to),
				Hypo = CalculationService.GetBgValueBelowHypoLimitCount(reportInputData, from, to),
				TargetPercentages = CalculationService.GetTargetPercentage(reportInputData, from, to),
				StandardDeviation = CalculationService.GetStandardDeviationBg(reportInputData, from, to),
				BgValues = reportInputData.GetBgValues(from, to),
				Patient = reportInputData.Patient,
				Configuration = reportInputData.Configuration
			};
		}

    public IChartDataInsulin GetChartDataInsulin(IReportInputData reportInputData, DateTime from, DateTime to)
		{
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      // InsulinPerDay adds the results of the same three per-day calls that fill BasalPerDay,
      // BolusPerDay and PenBasalPerDay, so it equals their sum.
      return new ChartDataInsulin
      {
        BolusPercentage = CalculationService.GetBolusPercentage(reportInputData, from, to),
        BasalPercentage = CalculationService.GetBasalPercentage(reportInputData, from, to),
        InsulinPerDay = CalculationService.GetAverageInsulinPerDay(reportInputData, from, to),
        BasalPerDay = CalculationService.GetAverageBasalPerDay(reportInputData, from, to),
        BolusPerDay = CalculationService.GetAverageBolusPerDay(reportInputData, from, to),
        PenBasalPerDay = CalculationService.GetAveragePenBasalPerDay(reportInputData, from, to),
        Patient = reportInputData.Patient,
        Configuration = reportInputData.Configuration
      };
		}

    public IChartDataTimeLine GetChartDataTimeLine(IReportInputData reportInputData, DateTime date)
    {
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      // The day runs from 00:00:00 to 23:59:59, so a value at the next midnight belongs to the
      // following day; Date keeps the caller's time of day.
      var from = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
      var to = new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);

      // The printable models, notes and markers are left at their defaults here, while the three
      // draw flags start as true.
      var chartDataTimeLine = new ChartDataTimeLine
      {
        Date = date,
        Basal = reportInputData.GetBasalrateValues(from, to),
        PenBasalValues = reportInputData.GetPenBasalValues(from, to),
        BasalSum = CalculationService.GetBasalSum(reportInputData, from, to),
        BgAverage = CalculationService.GetAverageBgValue(reportInputData, from, to),
        BgValues = reportInputData.GetBgValues(from, to),
        Bolus = reportInputData.GetBolusValues(from, to),
        BolusSum = CalculationService.GetBolusSum(reportInputData, from, to),
        Carbs = reportInputData.GetCarbValues(from, to),
        CarbSum = CalculationService.GetCarbsSum(reportInputData, from, to),
        Exercise = reportInputData.GetExerciseDurationValues(from, to),
        ExerciseSum = CalculationService.GetExcerciseSum(reportInputData, from, to),
        Patient = reportInputData.Patient,
        Configuration = reportInputData.Configuration,
        DrawGrid = true,
        DrawNotesArea = true,
        DrawMarkerArea = true
      };
      return chartDataTimeLine;
    }

    public IEnumerable<IChartDataTimeLine> GetChartDataTimeLines(IReportInputData reportInputData, DateTime from, DateTime to)
    {
      if (reportInputData == null)
      {
        throw new ArgumentNullException(nameof(reportInputData));
      }

      var chartTimeLineList = new List<IChartDataTimeLine>();
      // Steps in whole days from from and keeps its time of day, so a step after to is excluded:
      // from the 1st at 12:00 to the 3rd at 08:00 yields the 1st and 2nd. If from is after to, the
      // list is empty.
      for (var date = from; date <= to; date = date.AddDays(1))
      {
        chartTimeLineList.Add(GetChartDataTimeLine(reportInputData, date));
      }
      return chartTimeLineList;
    }
  }
}

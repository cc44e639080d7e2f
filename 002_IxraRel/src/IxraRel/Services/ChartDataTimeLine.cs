using System;
using System.Collections.Generic;
using IxraRel.CommonDataModel;

namespace IxraRel.Services
{
  /// <summary>
  /// Holds one calendar day, filled by DiagramDataService.GetChartDataTimeLine for 00:00:00 to
  /// 23:59:59 of Date. Date keeps whatever time of day was passed in. Data members have internal
  /// setters, so only this assembly sets them. The Printable, Notes, Markers and Draw members have
  /// public setters and start out null or false, except the three Draw flags, which the service
  /// sets to true. BasalSum covers pump basal rates only; pen basal values are listed but not added
  /// to it. BasalSum and BolusSum round to one decimal place, while CarbSum and ExerciseSum are
  /// whole numbers.
  /// </summary>
  public class ChartDataTimeLine : IChartDataTimeLine
  {
    /// <summary>
    /// Basal rate values
    /// </summary>
    public IEnumerable<BasalrateValue> Basal { get; internal set; }
    /// <summary>
    /// Pen related basal rate values
    /// </summary>
    public IEnumerable<BasalValue> PenBasalValues { get; internal set; }
    /// <summary>
    /// Sum of basal rates
    /// </summary>
    public decimal BasalSum { get; internal set; }
    /// <summary>
    /// Average of bg values
    /// </summary>
    public decimal BgAverage { get; internal set; }
    /// <summary>
    /// Bg values
    /// </summary>
    public IEnumerable<BgValue> BgValues { get; internal set; }
    /// <summary>
    /// Bolus values
    /// </summary>
    public IEnumerable<BolusValue> Bolus { get; internal set; }
    /// <summary>
    /// Bolus sum
    /// </summary>
    public decimal BolusSum { get; internal set; }
    /// <summary>
    /// Carb values
    /// </summary>
    public IEnumerable<CarbValue> Carbs { get; internal set; }
    /// <summary>
    /// Carb sum
    /// </summary>
    public int CarbSum { get; internal set; }
    /// <summary>
    /// Excercise values
    /// </summary>
    public IEnumerable<ExerciseDurationValue> Exercise { get; internal set; }
    /// <summary>
    /// Excercise sum
    /// </summary>
    public int ExerciseSum { get; internal set; }
    /// <summary>
    /// The patient
    /// </summary>
    public IPatient Patient { get; internal set; }
    /// <summary>
    /// Statistics configuration
    /// </summary>
    public IStatisticsConfiguration Configuration { get; internal set; }
    /// <summary>
    /// Current date
    /// </summary>
    public DateTime Date { get; internal set; }
    /// <summary>
    /// Printablemodel for BgValues
    /// </summary>
    public ValueDataBg PrintableBgValues { get; set; }
    /// <summary>
    /// Printablemodel for BolusValues
    /// </summary>
    public ValueData<decimal> PrintableBolusValues { get; set; }
    /// <summary>
    /// Printablemodel for CarbValues
    /// </summary>
    public ValueData<decimal> PrintableCarbValues { get; set; }
    /// <summary>
    /// Printablemodel for ExerciseValues
    /// </summary>
    public ValueData<decimal> PrintableExerciseValues { get; set; }
    /// <summary>
    /// Printablemodel for PenBasalValues
    /// </summary>
    public ValueData<decimal> PrintablePenBasalValues { get; set; }
    /// <summary>
    /// Printablemodel for PumpBasalValues
    /// </summary>
    public ValueData<BasalrateValue> PrintablePumpBasalValues { get; set; }
    /// <summary>
    /// The Notes which should be printed
    /// </summary>
    public Dictionary<int, string> NotesToBePrinted { get; set; }
    /// <summary>
    /// The Markers which should be printed
    /// </summary>
    public Dictionary<string, ISet<MyLifeImageData>> MarkersToBePrinted { get; set; }
    /// <summary>
    /// Notes
    /// </summary>
    public IEnumerable<string> Notes { get; set; }
    /// <summary>
    /// Flag if the grid should be drawn
    /// </summary>
    public bool DrawGrid { get; set; }
    /// <summary>
    /// Indicator if the Notes should be drawn
    /// </summary>
    public bool DrawNotesArea { get; set; }
    /// <summary>
    /// Indicator if the Markers should be drawn
    /// </summary>
    public bool DrawMarkerArea { get; set; }
  }
}

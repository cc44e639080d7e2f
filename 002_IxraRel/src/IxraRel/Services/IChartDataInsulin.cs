/*
 * Precomputed insulin figures: basal and bolus shares and per-day amounts, pen basal per day, and
 * total insulin per day.
 */
using IxraRel.CommonDataModel;

namespace IxraRel.Services {
    public interface IChartDataInsulin {
        decimal BasalPercentage { get; set; }
        decimal BasalPerDay { get; set; }
        decimal PenBasalPerDay { get; set; }
        decimal BolusPercentage { get; set; }
        decimal BolusPerDay { get; set; }
        decimal InsulinPerDay { get; set; }

        IPatient Patient { get; set; }
        IStatisticsConfiguration Configuration { get; set; }
    }
}

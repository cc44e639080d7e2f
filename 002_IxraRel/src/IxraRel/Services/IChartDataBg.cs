/*
 * Precomputed inputs for blood glucose charts and tables: readings, average, readings per day,
 * hypo count, spread, target shares, patient and settings.
 */
using IxraRel.CommonDataModel;
using System.Collections.Generic;

namespace IxraRel.Services {
    public interface IChartDataBg {
        IEnumerable<BgValue> BgValues { get; set; }
        decimal AverageBg { get; set; }
        decimal AverageReadingsPerDay { get; set; }
        int Hypo { get; set; }
        decimal StandardDeviation { get; set; }

        ITargetPercentage TargetPercentages { get; set; }

        IPatient Patient { get; set; }
        IStatisticsConfiguration Configuration { get; set; }
    }
}

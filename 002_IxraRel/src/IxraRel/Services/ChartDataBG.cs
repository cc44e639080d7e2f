using System.Collections.Generic;
using IxraRel.CommonDataModel;

namespace IxraRel.Services
{
	/// <summary>
	/// Built by DiagramDataService.GetChartDataBg. The CalculationService markers pass through
	/// unchanged: -1 target percentages when there are no readings, and 0.1 readings per day for a
	/// zero-length span.
	/// </summary>
	public class ChartDataBg : IChartDataBg
	{
		/// <summary>
		/// All BG values of the date range
		/// </summary>
		public IEnumerable<BgValue> BgValues { get; set; }

		/// <summary>
		/// The average BG value
		/// </summary>
		public decimal AverageBg { get; set; }

		/// <summary>
		/// The average number of BG measurements per day
		/// </summary>
		public decimal AverageReadingsPerDay { get; set; }

		/// <summary>
		/// The number of hypos
		/// </summary>
		public int Hypo { get; set; }

		/// <summary>
		/// Value the standard deviation
		/// </summary>
		public decimal StandardDeviation { get; set; }

		/// <summary>
		/// Percentages for target
		/// </summary>
		public ITargetPercentage TargetPercentages { get; set; }

		/// <summary>
		/// The patient
		/// </summary>
		public IPatient Patient { get; set; }

		/// <summary>
		/// Statistics configuration
		/// </summary>
		public IStatisticsConfiguration Configuration { get; set; }
	}
}

using IxraRel.CommonDataModel;

namespace IxraRel.Services
{
	/// <summary>
	/// Filled by DiagramDataService.GetChartDataInsulin. Percentages are -1 when total insulin is
	/// zero. Per-day values are -1 for spans under about a second. InsulinPerDay adds the three
	/// figures after each is rounded.
	/// </summary>
	internal class ChartDataInsulin : IChartDataInsulin
	{
		/// <summary>
		/// Percentage of basal rate values
		/// </summary>
		public decimal BasalPercentage { get; set; }
		/// <summary>
		/// Average basal rate per day
		/// </summary>
		public decimal BasalPerDay { get; set; }
		/// <summary>
		///Average pen related basal rate per day
		/// </summary>
		public decimal PenBasalPerDay { get; set; }
		/// <summary>
		///Percentage of bolus values
		/// </summary>
		public decimal BolusPercentage { get; set; }
		/// <summary>
		/// Average bolus per day
		/// </summary>
		public decimal BolusPerDay { get; set; }
		/// <summary>
		/// Average insulin per day
		/// </summary>
		public decimal InsulinPerDay { get; set; }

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

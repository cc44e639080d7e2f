/*
 * Carries one bolus calculation outcome: cBolusCalculator sets the internal raw values and
 * CalculationSucceeded, and the public properties floor the raw values to one decimal place.
 * Warnings and Errors stay null until a message key is added.
 */
using System;
using System.Collections.Generic;
namespace Valrolin.mylife.Apps.Services.Common.BolusCalculator
{
	public class cBolusCalculatorResult
	{
		internal decimal? CalculatedCorrectionBolusRaw { get; set; }
		internal decimal? CalculatedMealBolusRaw { get; set; }
		internal decimal? CalculatedBolusSumRaw { get; set; }

		public bool CalculationSucceeded { get; set; }

		public decimal? CalculatedBolusSum
		{
			get { return this.round(this.CalculatedBolusSumRaw); }
		}

		public decimal? CalculatedMealBolus
		{
			get { return this.round(this.CalculatedMealBolusRaw); }
		}

		public decimal? CalculatedCorrectionBolus
		{
			get { return this.round(this.CalculatedCorrectionBolusRaw); }
		}

		private decimal? round(decimal? pdValue)
		{
			// Example: 2.37 becomes 2.3, and null stays null.
			return pdValue.HasValue ? (decimal?)Math.Floor(pdValue.Value * 10) / 10 : null;
		}

		public List<string> Warnings { get; set; }
		public List<string> Errors { get; set; }
	}
}

/*
 * Estimates how much of a bolus is still active, using a linear decay over an activity duration
 * fixed at construction. calculateFromBolus does the core work: it scales a single bolus by the
 * share of the activity time not yet elapsed. An extended bolus is modelled as equal pulses every
 * 180 seconds, each passed through calculateFromBolus, and any amount not yet delivered is counted
 * in full. A combined bolus adds a normal part and an extended part, with elapsed times measured
 * against DateTime.UtcNow.
 */
using System;
namespace Valrolin.mylife.Apps.Services.Common.BolusCalculator
{
	public class cIOBCalculator
	{
		/// <summary>
		/// These are validation caps for the bolus amount and the extended duration in seconds (24
		/// h). BOLUS_INTERVAL is the spacing of the simulated pulses.
		/// </summary>
		private const int MAX_BOLUS_AMOUNT = 500;
		private const int MAX_BOLUS_DURATION = 86400;
		private const int BOLUS_INTERVAL = 180;

		private int miInsulinActivity;

		public cIOBCalculator(int piInsulinActivityInSec)
		{
			// Accepts 1 to 8 hours in seconds, both ends inclusive; anything else throws.
			if (piInsulinActivityInSec < 3600 || piInsulinActivityInSec > 28800)
			{
				throw new ArgumentOutOfRangeException("Insulin activity value must be between 1 and 8 hours");
			}

			this.miInsulinActivity = piInsulinActivityInSec;
		}

		public decimal calculateFromBolus(decimal pdBolus, int piSecondsSinceBolus)
		{
			validateInputForNormalBolus(pdBolus, piSecondsSinceBolus);

			// Example: with an activity of 14400 s, a bolus of 2 and 3600 s elapsed, the gap is
			// 10800, and 10800 / 14400 × 2 = 1.5. From the full activity time onward the result is
			// 0.
			int liActivityGap = this.miInsulinActivity - piSecondsSinceBolus;

			if (liActivityGap < 0)
			{
				return 0;
			}

			return ((decimal)liActivityGap / this.miInsulinActivity) * pdBolus;
		}

		public decimal calculateFromExtendedBolus(decimal pdBolusAmount, DateTime pdBolusStartUtc, int piBolusDurationSec)
		{
			// Now is read once, before anything else, so every step of this call uses the same
			// instant.
			DateTime ldtUtcNow = DateTime.UtcNow;

			validateInputForExtendedBolus(pdBolusAmount, pdBolusStartUtc, piBolusDurationSec);

			// This early return is needed because validation here allows 0, while
			// calculateFromBolus throws on a zero bolus.
			if (pdBolusAmount == 0)
			{
				return 0;
			}

			// A duration shorter than one interval is treated as a normal bolus given at the start
			// time.
			if (piBolusDurationSec < BOLUS_INTERVAL)
			{
				return this.calculateFromBolus(pdBolusAmount, Convert.ToInt32(ldtUtcNow.Subtract(pdBolusStartUtc).TotalSeconds));
			}

			decimal ldIOBCarriedOverFromFastPortion = 0;
			decimal ldBolusAmount = pdBolusAmount;
			int liBolusDurationSec = piBolusDurationSec;

			// While delivery is still running, only the elapsed share goes into the pulse loop.
			// Example: an amount of 3 over 3600 s with 1200 s elapsed gives ldBolusAmount = 3 /
			// (3600 / 1200) = 1, and the undelivered 2 is carried over without decay.
			if (ldtUtcNow < pdBolusStartUtc.AddSeconds(piBolusDurationSec))	// _delivery not completed
			{
				liBolusDurationSec = Convert.ToInt32(ldtUtcNow.Subtract(pdBolusStartUtc).TotalSeconds);

				ldBolusAmount = pdBolusAmount / (Convert.ToDecimal(piBolusDurationSec) / liBolusDurationSec);

				ldIOBCarriedOverFromFastPortion = pdBolusAmount - ldBolusAmount;
			}

			return this.calculateExtendedBolusLoop(pdBolusStartUtc, ldtUtcNow, liBolusDurationSec, ldBolusAmount) + ldIOBCarriedOverFromFastPortion;
		}

		private decimal calculateExtendedBolusLoop(DateTime pdBolusStartUtc, DateTime ldtUtcNow, int piBolusDurationSec, decimal pdBolusAmount)
		{
			DateTime ldtStartTime;
			decimal ldIOB = 0;
			// There is one pulse at the start plus one per full interval. Example: a duration of
			// 1200 s gives 1 + 6 = 7 pulses, at 0, 180, …, 1080 s, each 1/7 of the amount.
			int liIterations = 1 + (piBolusDurationSec / BOLUS_INTERVAL);
			decimal ldBolusPerInterval = (pdBolusAmount / liIterations);

			// Pulses older than the activity time would contribute 0 anyway; starting the window
			// at now minus the activity time skips them.
			if (pdBolusStartUtc < ldtUtcNow.AddSeconds(-this.miInsulinActivity))
			{
				ldtStartTime = ldtUtcNow.AddSeconds(-this.miInsulinActivity);
			}
			else
			{
				ldtStartTime = pdBolusStartUtc;
			}

			for (int liCalculationCountForBolus = 0; liCalculationCountForBolus < liIterations; liCalculationCountForBolus++)
			{
				DateTime ldtBolusStartTime = pdBolusStartUtc.AddSeconds(liCalculationCountForBolus * BOLUS_INTERVAL);

				if (ldtBolusStartTime >= ldtStartTime)
				{
					int liTimeSinceBolus = Convert.ToInt32(ldtUtcNow.Subtract(ldtBolusStartTime).TotalSeconds);

					decimal ldIOBForBolus = this.calculateFromBolus(ldBolusPerInterval, liTimeSinceBolus);

					ldIOB += ldIOBForBolus;
				}
			}

			return ldIOB;
		}

		public decimal calculateFromCombinedBolus(decimal pdFastBolus, decimal pdExtendedBolus, DateTime pdBolusStart, int piBolusDuration)
		{
			// The fast part is treated as a normal bolus at pdBolusStart, so it must be positive
			// or calculateFromBolus throws.
			return this.calculateFromBolus(pdFastBolus, Convert.ToInt32(DateTime.UtcNow.Subtract(pdBolusStart).TotalSeconds))
				+ this.calculateFromExtendedBolus(pdExtendedBolus, pdBolusStart, piBolusDuration);
		}

		/// <summary>
		/// round up the given IOB value
		/// </summary>
		public static decimal FormatIOB(decimal pdIOB)
		{
			// Positive values go up to the next tenth, so 1.21 becomes 1.3; zero and negative
			// values are returned unchanged.
			return pdIOB <= 0 ? pdIOB : Math.Ceiling(pdIOB * 10) / 10;
		}

		private static void validateInputForNormalBolus(decimal pdBolus, int piSecondsSinceBolus)
		{
			if (piSecondsSinceBolus < 0)
			{
				throw new ArgumentOutOfRangeException("piSecondsSinceBolus", "Must not be a negative integer");
			}

			// Zero is rejected here, unlike in validateInputForExtendedBolus.
			if (pdBolus <= 0 || pdBolus > MAX_BOLUS_AMOUNT)
			{
				throw new ArgumentOutOfRangeException("pdBolus", "Only positive values upto " + MAX_BOLUS_AMOUNT + " are allowed for bolus");
			}
		}

		private static void validateInputForExtendedBolus(decimal pdBolusAmount, DateTime pdBolusStart, int piBolusDuration)
		{
			// Both bounds are inclusive: an amount of 0 or 500 passes, and the duration may be 0
			// to 86400 s.
			if (pdBolusAmount < 0 || pdBolusAmount > MAX_BOLUS_AMOUNT)
			{
				throw new ArgumentOutOfRangeException("pdBolusAmount", "Only positive values upto " + MAX_BOLUS_AMOUNT + " are allowed for bolus");
			}

			if (piBolusDuration < 0 || piBolusDuration > MAX_BOLUS_DURATION)
			{
				throw new ArgumentOutOfRangeException("piBolusDuration", "Bolus duration must be positive and less than 24h (in s)");
			}
		}
	}
}

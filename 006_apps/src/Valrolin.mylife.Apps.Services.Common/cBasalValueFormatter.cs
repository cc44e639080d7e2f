/*
 * Formats a nullable basal rate as text: null stays null, negatives show a placeholder, pump
 * values get two decimals and manual values one.
 */
using System;

namespace Valrolin.mylife.Apps.Services.Common
{
	public static class cBasalValueFormatter
	{
		public const int BASAL_MANUAL_DECIMAL = 1;
		public const int BASAL_PUMP_DECIMAL = 2;

		public static String BasalValueToString(Decimal? pdBasal, Boolean pbIsPump, IFormatProvider ptDecimalTrenner)
		{
			if(pdBasal != null)
			{
				if(pdBasal < 0)
				{
					return "---";
				}

				if(pbIsPump)
				{
                    // Math.Round rounds halves to even, so 1.125 becomes 1.12 before formatting.
                    return Math.Round(pdBasal.Value, BASAL_PUMP_DECIMAL).ToString("N" + BASAL_PUMP_DECIMAL, ptDecimalTrenner);
                }
				else
				{
                    return Math.Round(pdBasal.Value, BASAL_MANUAL_DECIMAL).ToString("N" + BASAL_MANUAL_DECIMAL, ptDecimalTrenner);
                }
			}
			else
				return null;
		}
	}
}

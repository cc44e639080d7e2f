/*
 * Formats a nullable IoB value with one decimal and group separators, returning null for null;
 * halves round to even, so 0.25 shows as 0.2.
 */
using System;

namespace Valrolin.mylife.Apps.Services.Common
{
    public static class cIoBValueFormatter
    {
        public const int IOB_DECIMAL = 1;

        public static String IoBValueToString(Decimal? pdIoB, IFormatProvider ptDecimalTrenner)
        {
            if (pdIoB != null)
			{
				return Math.Round(pdIoB.Value, IOB_DECIMAL).ToString("N" + IOB_DECIMAL, ptDecimalTrenner);
			}
			else
				return null;
        }
    }
}

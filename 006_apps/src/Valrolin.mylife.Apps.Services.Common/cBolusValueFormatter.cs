/*
 * Formats a nullable bolus amount as text with a fixed number of decimals, one for manual entries
 * and two for pump entries, and returns null when there is no value.
 */
using System;

namespace Valrolin.mylife.Apps.Services.Common
{
    public static class cBolusValueFormatter
    {
        public const int BOLUS_MANUAL_DECIMAL = 1;

        public const int BOLUS_PUMP_DECIMAL = 2;

        /// <summary>
        /// Math.Round rounds half to even by default, and the N format adds group separators. For
        /// example, 1234.565 from a pump becomes "1,234.56" under the invariant culture.
        /// </summary>
        public static string BolusValueToString(decimal? pdBolus, bool pbIsManual, IFormatProvider ptDecimalTrenner)
        {
            if (pdBolus.HasValue)
            {
                if (pbIsManual)
                {
                    return Math.Round(pdBolus.Value, BOLUS_MANUAL_DECIMAL).ToString("N" + BOLUS_MANUAL_DECIMAL, ptDecimalTrenner);
                }
                else
                {
                    return Math.Round(pdBolus.Value, BOLUS_PUMP_DECIMAL).ToString("N" + BOLUS_PUMP_DECIMAL, ptDecimalTrenner);
                }
            }
            return null;
        }
    }
}

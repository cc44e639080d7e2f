/*
 * Parses decimal text that uses either a comma or a point as the separator. Commas are first
 * replaced with points, then the text is parsed with invariant culture, allowing only a leading
 * sign and one decimal point. "-1,5" gives -1.5. "1,000.5" fails because it becomes "1.000.5".
 * Surrounding spaces, exponents and group separators are rejected. Formatting uses the current
 * culture, and the parser accepts its comma output again.
 */
using System;
using System.Globalization;

namespace Valrolin.mylife.Apps.Services.Common.Converters
{
    public static class cDecimalStringConverter
    {
        public static bool TryToDecimal(string ptDecimal, out decimal pdResult)
        {
            if (!string.IsNullOrWhiteSpace(ptDecimal))
            {
                // Skipped for null or blank input, which is left for TryParse to reject.
                ptDecimal = ptDecimal.Replace(",", ".");
            }

            // Without AllowLeadingWhite or AllowTrailingWhite, " 5" fails to parse.
            return decimal.TryParse(ptDecimal, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out pdResult);
        }

        public static decimal ToDecimal(string ptDecimal, decimal pdDefault)
        {
            if (!string.IsNullOrWhiteSpace(ptDecimal))
            {
                ptDecimal = ptDecimal.Replace(",", ".");
            }

            decimal ldResult;
            if (TryToDecimal(ptDecimal, out ldResult))
            {
                return ldResult;
            }

            // Returned for null, blank or unparseable text.
            return pdDefault;
        }

        public static decimal? ToDecimal(string ptDecimal)
        {
            decimal ldResult;
            if (TryToDecimal(ptDecimal, out ldResult))
            {
                return ldResult;
            }

            // Gives null instead of a default, so callers can tell missing input apart from zero.
            return null;
        }

        public static string ToString(decimal pdDecimal)
        {
            // Uses the current culture, so the separator can be a comma, for example "1,5".
            return pdDecimal.ToString();
        }

        public static string ToString(decimal? pdDecimal)
        {
            if (!pdDecimal.HasValue)
            {
                return null;
            }

            return ToString(pdDecimal.Value);
        }
    }
}

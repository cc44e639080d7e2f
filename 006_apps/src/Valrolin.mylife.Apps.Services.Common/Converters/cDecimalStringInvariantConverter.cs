/*
 * Parses and formats decimals strictly in invariant culture. Unlike cDecimalStringConverter, it
 * accepts only a point separator and no sign: "1.5" parses, while "1,5" and "-1.5" fail. The
 * failing cases give the default value or null. ToString always writes a point, so every
 * non-negative value written here parses back to the same number.
 */
using System.Globalization;

namespace Valrolin.mylife.Apps.Services.Common.Converters
{
    public static class cDecimalStringInvariantConverter
    {
        public static bool TryToDecimal(string ptDecimal, out decimal pdResult)
        {
            // AllowDecimalPoint alone rejects any sign and any surrounding whitespace.
            return decimal.TryParse(ptDecimal, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out pdResult);
        }

        public static decimal ToDecimal(string ptDecimal, decimal pdDefault)
        {
            decimal ldResult;
            if (TryToDecimal(ptDecimal, out ldResult))
            {
                return ldResult;
            }

            return pdDefault;
        }

        public static decimal? ToDecimal(string ptDecimal)
        {
            decimal ldResult;
            if (TryToDecimal(ptDecimal, out ldResult))
            {
                return ldResult;
            }

            return null;
        }

        public static string ToString(decimal pdDecimal)
        {
            // Negative values are written as "-1.5", which TryToDecimal then rejects.
            return pdDecimal.ToString(CultureInfo.InvariantCulture);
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

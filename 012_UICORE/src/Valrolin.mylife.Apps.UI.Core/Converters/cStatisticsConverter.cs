/*
 * Formats a decimal statistic as a whole number with group separators in the binding culture, and
 * the public static helper exposes the same format outside binding.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;

namespace Valrolin.mylife.Apps.UI.Core.Converters
{
    internal class cStatisticsConverter : MvxValueConverter<decimal,string>
    {
        /// <summary>
        /// N0 rounds to no decimals and adds no percent sign, so 1234.56 gives 1,235 under en-US.
        /// </summary>
        public const string PERCENT_FORMAT = "N0";
        #region Overrides of MvxValueConverter<decimal,string>

        protected override string Convert(decimal poValue, Type poTargetType, object poParameter, CultureInfo poCulture)
        {
            return FormatPercent(poValue, poCulture);
        }

        public static string FormatPercent(decimal poValue, IFormatProvider poFormatProvider)
        {
            return poValue.ToString(PERCENT_FORMAT, poFormatProvider);
        }

        #endregion
    }
}

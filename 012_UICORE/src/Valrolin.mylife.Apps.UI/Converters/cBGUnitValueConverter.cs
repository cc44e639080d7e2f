/*
 * Shows blood glucose values held in mg/dL as text in the unit passed as the binding parameter,
 * and parses entered text back to mg/dL. Both directions share the static helpers, which divide or
 * multiply by one factor and leave mg/dL values untouched. Display uses one decimal place for
 * mmol/L and none for mg/dL.
 */
using System;
using System.Globalization;
using System.Linq;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.Converters;

namespace Valrolin.mylife.Apps.UI.Converters
{
    /// <summary>
    /// This MvvmCross Converter converts the value to the specified format from, and back again.
    /// Currently this converter handles the conversion between MgDL and MMolL and handles the conversion,
    /// while using the decimal format as specified to the class.
    /// </summary>
    public class cBGUnitValueConverter : MvxValueConverter<decimal?, string>
    {
        public const string MMOLL_FORMAT = "N1";
        public const string MGDL_FORMAT = "N0";
        /// <summary>
        /// Example: 5.5 mmol/L × 18.0182 = 99.1001 mg/dL, and dividing 99.1001 by the factor gives
        /// 5.5 back.
        /// </summary>
        public const decimal MMOLL_FACTOR = 18.0182M;
        public static decimal MMolLToMgDL(decimal pdMMolL)
        {
            return (pdMMolL * MMOLL_FACTOR);

        }

        public static decimal MgDLToMMolL(decimal pdMgDL)
        {
            return (pdMgDL / MMOLL_FACTOR);
        }

        public static decimal ConvertFromMgDL(decimal pdMgDL, eBloodGlucoseUnit peUnit)
        {
            if (peUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                return MgDLToMMolL(pdMgDL);
            }
            return pdMgDL;
        }

        public static decimal ConvertToMgDL(decimal pdValue, eBloodGlucoseUnit peUnit)
        {
            if (peUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                return MMolLToMgDL(pdValue);
            }
            return pdValue;
        }

        /// <summary>
        /// Example: 99 mg/dL in mmol/L is 99 / 18.0182 ≈ 5.494, shown as "5.5" by N1. In mg/dL it
        /// shows as "99". N formats also add the provider's group separators.
        /// </summary>
        public static string ConvertFromMgDLToString(decimal pdMgDL, eBloodGlucoseUnit peUnit,
            IFormatProvider poFormatProvider)
        {
            if (peUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                return MgDLToMMolL(pdMgDL).ToString(MMOLL_FORMAT, poFormatProvider);
            }
            return pdMgDL.ToString(MGDL_FORMAT, poFormatProvider);
        }

        protected override string Convert(decimal? poValue, Type poTargetType, object poParameter,
            CultureInfo poCulture)
        {
            decimal? ldValue = poValue;
            // The nullable-enum cast gives null when the parameter is missing or of another type,
            // and the binding then shows null.
            eBloodGlucoseUnit? peUnit = poParameter as eBloodGlucoseUnit?;
            if (!ldValue.HasValue || !peUnit.HasValue)
            {
                return null;
            }
            return ConvertFromMgDLToString(ldValue.Value, peUnit.Value, poCulture);
        }

        protected override decimal? ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            decimal? ldValue;
            eBloodGlucoseUnit? peUnit = parameter as eBloodGlucoseUnit?;
            // Empty or whitespace input clears the bound value to null.
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            // Commas become dots before parsing, so an entry such as "5,5" reads as 5.5.
            if (value.Contains(","))
            {
                value = value.Replace(",", ".");
            }
            ldValue = cDecimalStringInvariantConverter.ToDecimal(value);
            if (!ldValue.HasValue)
            {
                return null;
            }
            // The number was typed in the display unit, so it is turned back into mg/dL, the unit
            // Convert expects.
            return ConvertToMgDL(ldValue.Value, peUnit.Value);
        }
    }
}

/*
 * Binds a nullable decimal to plain text. Null shows as null, and text parses back without any
 * change of unit.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.UI.Converters
{
    public class cNutritionUnitValueConverter : MvxValueConverter<decimal?, string>
    {
        protected override string Convert(decimal? poValue, Type poTargetType, object poParameter, CultureInfo poCulture)
        {
            decimal? ldValue = poValue;
            if (!ldValue.HasValue)
            {
                return null;
            }
            return poValue.Value.ToString();

        }

        protected override decimal? ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            decimal ldValue;
            // The eNutritionUnit parameter acts only as a gate: without it the result is null, but
            // it never changes the parsed number.
            eNutritionUnit? eNutritionUnit = parameter as eNutritionUnit?;
            // TryParse uses the current thread culture, and unparsable text yields null instead of
            // throwing.
            var lbResult = decimal.TryParse(value, out ldValue);
            if (!lbResult || !eNutritionUnit.HasValue)
            {
                return null;
            }
            return ldValue;
        }
    }
}

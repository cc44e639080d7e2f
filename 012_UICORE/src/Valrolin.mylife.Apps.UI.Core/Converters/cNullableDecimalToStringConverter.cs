/*
 * Binds a nullable decimal to editable text in both directions: null shows as null, and blank or
 * unparseable text reads back as null. A subclass shows three dashes for a missing value.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Valrolin.mylife.Apps.UI.Core.Converters
{
    public class cNullableDecimalToStringConverter : MvxValueConverter<decimal?, string>
    {
        protected override string Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // This uses the current thread culture, not the culture argument, so 1.5 renders as
            // 1,5 under a comma-decimal culture.
            return value.Value.ToString();
        }

        protected override decimal? ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            decimal pdResult;
            // TryParse also uses the current culture; input such as abc yields null instead of
            // throwing.
            if (decimal.TryParse(value, out pdResult))
            {
                return pdResult;
            }

            return null;
        }
    }

    public class cNullableDecimalToHintConverter : cNullableDecimalToStringConverter
    {
        protected override string Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = base.Convert(value, targetType, parameter, culture);
            // The base returns text for every present value, so the dashes appear only for null.
            if (String.IsNullOrWhiteSpace(result))
            {
                return "---";
            }
            return result;
        }
    }
}

/*
 * Binds a decimal to text both ways using the current thread culture rather than the culture
 * argument. ConvertBack throws on text that decimal.Parse rejects.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Valrolin.mylife.Apps.UI.Converters
{
    public class cDecimalToStringValueConverter : MvxValueConverter<decimal, string>
    {
        protected override string Convert(decimal value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString();
        }

        protected override decimal ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return decimal.Parse(value);
        }
    }
}

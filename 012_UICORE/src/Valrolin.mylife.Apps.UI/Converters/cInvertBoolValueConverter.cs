/*
 * Negates a bool in both directions, so a two-way binding can drive a property that means the
 * opposite.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Valrolin.mylife.Apps.UI.Converters
{
    public class cInvertBoolValueConverter : MvxValueConverter<bool, bool>
    {
        protected override bool Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value;
        }

        protected override bool ConvertBack(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value;
        }
    }
}

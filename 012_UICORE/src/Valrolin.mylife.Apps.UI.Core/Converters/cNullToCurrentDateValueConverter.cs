/*
 * Converts a nullable date into a non-null one, substituting today's local date at midnight when
 * none is set and passing a present value through unchanged.
 */
using System;
using MvvmCross.Platform.Converters;
using System.Globalization;

namespace Valrolin.mylife.Apps.UI.Core.Converters
{
    public class cNullToCurrentDateConverter : MvxValueConverter<DateTime?, DateTime>
    {
        protected override DateTime Convert(DateTime? value, Type targetType, object parameter, CultureInfo culture)
        {
            if((value == null) || (value.HasValue && value == null))
            {
                return DateTime.Now.Date;
            }
            return value.Value;
        }
    }
}

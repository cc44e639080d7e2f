/*
 * Shifts a nullable date by a minute count taken from the binding parameter, then renders the time
 * with a leading dash through the shared time converter.
 */
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.UI.Converters;
using System;
using System.Globalization;

namespace Valrolin.mylife.Apps.UI.Core.Converters
{
    public class cAddMinutesToDateTimeConverter : MvxValueConverter<DateTime?, String>
    {
        protected override string Convert(DateTime? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return "";
            }

            // The parameter must be a boxed int; for 10:00 and 30 the text is a dash followed by
            // the time converter's output for 10:30.
            int piMinutes = (int)parameter;
            DateTime pdtNewDate = value.Value.AddMinutes(piMinutes);
            var ptResult = (String)new cDateTimeToTimeConverter().Convert(pdtNewDate, targetType, null, culture);

            return String.Format(" - {0}", ptResult);
        }
    }
}

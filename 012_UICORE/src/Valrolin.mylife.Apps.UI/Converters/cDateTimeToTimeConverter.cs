/*
 * Binds a nullable DateTime to a device-format time string, with null giving null, then shortens
 * any suffix after the last space.
 */
using System;
using System.Globalization;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.UI.Converters
{
    public class cDateTimeToTimeConverter : MvxValueConverter<DateTime?, string>
    {
        protected override string Convert(DateTime? poValue, Type poTargetType, object poParameter,
            CultureInfo poCulture)
        {
            if (!poValue.HasValue || !poValue.HasValue)
            {
                return null;
            }
            var loFormattedDateValue = Mvx.Resolve<iFormattingService>().ConvertToDeviceTimeFormat(poValue.Value);
            // Trimming first keeps a trailing space from being taken as the last space.
            loFormattedDateValue = loFormattedDateValue.Trim();
            // Keeps the last space plus at most two characters after it, so "10:30 AM" stays as it
            // is while a longer suffix is cut to its first two characters.
            if (loFormattedDateValue.Contains(" "))
            {
                int liIndex = loFormattedDateValue.LastIndexOf(" ");
                if (loFormattedDateValue.Length > (liIndex + 3))
                {
                    loFormattedDateValue = loFormattedDateValue.Remove((liIndex + 3));
                }
            }
            return loFormattedDateValue;
        }
    }
}

/*
 * Formats a nullable TimeSpan as a device-format time of day by adding it to DateTime's default
 * midnight, so 7h30m shows as 07:30. Null gives null.
 */
using System;
using System.Globalization;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.UI.Converters
{
    public class cTimeSpamToTimeConverter : MvxValueConverter<TimeSpan?, string>
    {
        protected override string Convert(TimeSpan? poValue, Type poTargetType, object poParameter,
            CultureInfo poCulture)
        {
            if (!poValue.HasValue || !poValue.HasValue)
            {
                return null;
            }
            return Mvx.Resolve<iFormattingService>().ConvertToDeviceTimeFormat(new DateTime() + poValue.Value);
        }
    }
}

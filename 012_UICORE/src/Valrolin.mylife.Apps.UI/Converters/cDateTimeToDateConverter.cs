/*
 * Binds a nullable DateTime to a short date string in the device's format. It resolves
 * iFormattingService from the container on every conversion, and null input gives null.
 */
using System;
using System.Globalization;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.UI.Converters
{
    public class cDateTimeToDateConverter : MvxValueConverter<DateTime?, string>
    {
        protected override string Convert(DateTime? poValue, Type poTargetType, object poParameter,
            CultureInfo poCulture)
        {
            if (!poValue.HasValue || !poValue.HasValue)
            {
                return null;
            }
            return Mvx.Resolve<iFormattingService>().ConvertToDeviceShortDateFormat(poValue.Value);
        }
    }
}

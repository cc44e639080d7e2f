/*
 * Maps a device's active flag to the translated "active" or "inactive" label. It converts one way
 * only, since no ConvertBack is defined here.
 */
using System;
using System.Globalization;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.UI.Converters
{
    public class cIsActiveDeviceToStringValueConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value)
            {
                return MylifeTranslation.UI_Active;
            }
            return MylifeTranslation.UI_Inactive;
        }
    }
}

/*
 * Two binding converters map a boolean flag to localized text: one picks the unit shown beside a
 * basal value, the other picks its caption.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.UI.Core.Converters
{
	public class cIsPumpUserToBasalUnitConverter: MvxValueConverter {
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
            // The value must be a boxed bool, since null or any other type makes the unboxing cast
            // throw; true picks the per-hour unit and false the plain insulin unit.
            if ((bool)value)
            {
                return MylifeTranslation.BasalPerHourUnit;
            }
            return MylifeTranslation.InsulinUnit;
		}
	}

    public class cIsPumpUserToBasalRateLabelConverter : MvxValueConverter {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((bool)value)
            {
                return MylifeTranslation.CurrentBasalRate;
            }
            else
            {
                return MylifeTranslation.LastBasalValue;    
            }

        }
    }
}

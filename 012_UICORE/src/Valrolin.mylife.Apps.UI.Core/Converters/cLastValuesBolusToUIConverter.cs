/*
 * Formats a nullable bolus amount through the shared bolus formatter with the binding culture,
 * passing true only when the parameter is a boxed true.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.UI.Core.Converters
{
	public class cLastValuesBolusToUIConverter : MvxValueConverter<decimal?, String>
	{
		protected override string Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
		{
            // A null value returns null before the parameter matters; otherwise any non-bool
            // parameter counts as false.
            bool? pbFractionNeeded = parameter as bool?;

			if (!value.HasValue)
			{
				return null;
			}

            if (pbFractionNeeded.HasValue && pbFractionNeeded.Value)
            {
                return cBolusValueFormatter.BolusValueToString(value, pbFractionNeeded.Value, culture);
            }

            return cBolusValueFormatter.BolusValueToString(value, false, culture);
		}
	}
}

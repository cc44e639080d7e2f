/*
 * Formats a nullable basal amount through the shared basal formatter with the binding culture,
 * letting an optional bool parameter ask for a fraction.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.UI.Core.Converters
{
	public class cLastValuesBasalToUIConverter : MvxValueConverter<decimal?, String>
	{
		protected override string Convert(decimal? poValue, Type poTargetType, object poParameter, CultureInfo poCulture)
		{
            // A missing or non-bool parameter becomes null here, and both branches below then pass
            // false to the formatter.
            bool? pbFractionNeeded = poParameter as bool?;

			if (!poValue.HasValue)
			{
				return null;
			}

            if (pbFractionNeeded.HasValue && pbFractionNeeded.Value)
            {
                return cBasalValueFormatter.BasalValueToString(poValue, pbFractionNeeded.Value, poCulture);
            }
            else
            {
                return cBasalValueFormatter.BasalValueToString(poValue, false, poCulture);
            }

		}
	}
}

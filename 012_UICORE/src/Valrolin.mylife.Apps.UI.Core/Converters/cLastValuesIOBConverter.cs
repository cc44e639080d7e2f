/*
 * Formats a nullable IoB amount through the shared formatter with the binding culture; a missing
 * value yields null instead of text.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Services.Common;

namespace Valrolin.mylife.Apps.UI.Core.Converters
{
	public class cLastValuesIobConverter : MvxValueConverter<decimal?, String>
	{
		protected override string Convert(decimal? pdValue, Type poTargetType, object poParameter, CultureInfo poCulture)
		{
			if (pdValue.HasValue)
			{
				return cIoBValueFormatter.IoBValueToString(pdValue, poCulture);
			}

			return null;
		}
	}
}

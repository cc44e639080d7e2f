/*
 * Renders the last sync time through the formatting service, which is resolved from the MvvmCross
 * container on each call, or shows the localized never text when no time is set.
 */
using System;
using System.Globalization;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.UI.Core.Converters
{
	public class cLastValuesSyncSucessValueConverter : MvxValueConverter<DateTime?, String>
	{
		protected override string Convert(DateTime? value, Type targetType, object parameter, CultureInfo culture)
		{
		    // Only the date part is compared, so any time on DateTime.MinValue's day also counts
		    // as never.
		    if (!value.HasValue || value.Value.Date == DateTime.MinValue.Date)
		    {
		        return MylifeTranslation.UI_LastSyncNever;
		    }

			return Mvx.Resolve<iFormattingService>().ConvertToDeviceDateTimeFormat(value.Value);
		}
	}
}

/*
 * Maps a connection state to localized status text: one message for a recent connection, a shared
 * one for older connections, and separate texts for not connected and connecting.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.UI.Core.Converters
{
    public class cGarvoDorStateToTextValueConverter : MvxValueConverter<eConnectionState, string>
    {
        protected override string Convert(eConnectionState value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == eConnectionState.ConnectedLessThan5Min)
            {
                return MylifeTranslation.UI_GarvoDorCurrentlyConnected;
            }

            // Connections older than five minutes share the text that carries a time difference,
            // whether they are under or over a day old.
            if(value == eConnectionState.ConnectedBetween5MinAnd24h || value == eConnectionState.ConnectedMoreThan24h)
            {
				return MylifeTranslation.UI_GarvoDorCurrentlyConnectedWithTimeDiff;
		    }

            if(value == eConnectionState.NotConnected)
            {
				return MylifeTranslation.UI_GarvoDorCurrentlyNotConnected;
			}

            if (value == eConnectionState.Connecting)
            {
                return MylifeTranslation.UI_GarvoDorIsConnecting;
            }

            // Any other state yields an empty string rather than null.
            return "";
        }
    }
}

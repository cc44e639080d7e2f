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
            if (value == eConnectionState.CONNECTED)
            {
                return MylifeTranslation.UI_GarvoDorCurrentlyConnected;
            }

            if(value == eConnectionState.CONNECTEDWITHTIMEDIFF || value == eConnectionState.HISTORYAVAILABLE)
            {
				return MylifeTranslation.UI_GarvoDorCurrentlyConnectedWithTimeDiff;
		    }

            if(value == eConnectionState.DISCONNECTED)
            {
				return MylifeTranslation.UI_GarvoDorCurrentlyNotConnected;
			}

            if (value == eConnectionState.CONNECTING)
            {
                return MylifeTranslation.UI_GarvoDorIsConnecting;
            }

            return "";
        }
    }
}

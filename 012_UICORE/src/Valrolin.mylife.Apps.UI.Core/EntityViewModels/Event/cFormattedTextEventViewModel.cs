/*
 * Shows a device message whose text comes from the localized resources, looked up by a key carried
 * in the event. The text is either a plain string or a format filled with stored parameters.
 */
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
    class cFormattedTextEventViewModel : aEventViewModel<cEventJSONCodec<cFormattedText>>
    {
        public cFormattedTextEventViewModel(aEvent poEvent)
            : base(new cEventJSONCodec<cFormattedText>(poEvent))
        {
        }

        protected override string GetValue()
        {
            return string.Empty;
        }

        protected override string GetUnit()
        {
            return string.Empty;
        }

        protected override string GetAdditionalInformation()
        {
            // When the payload is not valid JSON, the device information string itself is tried as
            // a resource key, and a missing or unknown key yields an empty text.
            if (!Event.IsValidJSON)
            {
                if (!string.IsNullOrEmpty(Event.InformationFromDevice))
                {
                    var lsResourceString = MylifeTranslation.ResourceManager.GetString(Event.InformationFromDevice);
                    if (lsResourceString != null)
                        return lsResourceString;
                }

                return string.Empty;
            }

            string key = Event.Value.Key;

            var lsFormatString = MylifeTranslation.ResourceManager.GetString(key);
            // An unknown key gives an empty text instead of showing the key.
            if (lsFormatString == null)
                return string.Empty;

            return string.Format(
                lsFormatString,
                Event.Value.FormatParameters);
        }

        protected override bool AdditionalInformationAvailable()
        {
            // This works because the base stores AdditionalInformation before asking;
            // whitespace-only text counts as unavailable.
            return !string.IsNullOrWhiteSpace(AdditionalInformation);
        }
    }
}

/*
 * Displays a temporary basal profile change as either a percentage or a rate in units per hour,
 * plus a duration line that is always offered.
 */
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
    class cBasalProfileTempEventViewModel : aEventViewModel<cEventJSONCodec<cBasalProfileTemp>>
    {
        public cBasalProfileTempEventViewModel(aEvent poEvent)
            : base(new cEventJSONCodec<cBasalProfileTemp>(poEvent))
        {
        }

        protected override string GetValue()
        {
            // Percent wins when both are set. For example, Percent 120 gives "120" with the
            // percent unit, while Percent 0 with 0.5 U/h gives "0.50" with units per hour; if
            // neither is positive, value and unit are both empty.
            if (Event.Value.Percent > 0)
            {
                return Event.Value.Percent.ToString("N0", Settings.DecimalFormatProvider);
            }
            else if (Event.Value.ValueInUPerH > 0)
            {
                return Event.Value.ValueInUPerH.ToString("N2", Settings.DecimalFormatProvider);
            }
            return string.Empty;
        }

        protected override string GetUnit()
        {
            // Tests the same conditions in the same order as GetValue, so the unit matches the
            // chosen number.
            if (Event.Value.Percent > 0)
            {
                return MylifeTranslation.UI_Unit_Percent;
            }
            else if (Event.Value.ValueInUPerH > 0)
            {
                return MylifeTranslation.UI_Unit_UnitPerHour;
            }
            return string.Empty;
        }

        protected override string GetAdditionalInformation()
        {
            return string.Format(MylifeTranslation.Msg_BasalEventDuration, Event.Value.Minutes);
        }

        protected override bool AdditionalInformationAvailable()
        {
            return true;
        }
    }
}

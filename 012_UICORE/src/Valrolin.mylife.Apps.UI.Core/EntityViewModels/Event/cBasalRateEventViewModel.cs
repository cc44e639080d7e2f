/*
 * Shows a basal rate event in units per hour and exposes whether the rate is temporary.
 */
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
    class cBasalRateEventViewModel : aEventViewModel<cEventJSONCodec<cBasalRate>>
    {
        public cBasalRateEventViewModel(aEvent poEvent)
            : base(new cEventJSONCodec<cBasalRate>(poEvent))
        {
        }

        protected override string GetValue()
        {
            // The formatter receives true for events not entered manually, together with the
            // user's number format.
            return cBasalValueFormatter.BasalValueToString(Event.Value.BasalRateInUPerH, !Event.EventSourceIsManualEntry, Settings.DecimalFormatProvider);
        }

        public bool IsTemporary()
        {
            return Event.Value.IsTemporary;
        }

        protected override string GetUnit()
        {
            // The unit is the same for every basal rate, including temporary ones.
            return MylifeTranslation.UI_Unit_UnitPerHour;
        }
    }
}

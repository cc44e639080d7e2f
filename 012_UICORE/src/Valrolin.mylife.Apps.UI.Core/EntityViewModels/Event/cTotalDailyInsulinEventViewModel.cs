/*
 * Shows a day's total insulin in units. Unless the event holds only the total, it adds a detail
 * line splitting it into bolus and basal amounts.
 */
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
    class cTotalDailyInsulinEventViewModel : aEventViewModel<cEventJSONCodec<cTotalDailyInsulin>>
    {
        public cTotalDailyInsulinEventViewModel(aEvent poEvent)
            : base(new cEventJSONCodec<cTotalDailyInsulin>(poEvent))
        {
        }

        protected override string GetValue()
        {
            return Event.Value.Total.ToString("N2", Settings.DecimalFormatProvider);
        }

        protected override string GetUnit()
        {
            return MylifeTranslation.UI_Unit_U;
        }

        protected override string GetAdditionalInformation()
        {
            // Bolus is passed first and basal second to the format string, each with two decimals.
            string ldBolus = Event.Value.Bolus.ToString("N2", Settings.DecimalFormatProvider);
            string ldBasal = Event.Value.Basal.ToString("N2", Settings.DecimalFormatProvider);

            return string.Format(MylifeTranslation.Msg_TotalDailyInsulin, ldBolus, ldBasal);
        }

        protected override bool AdditionalInformationAvailable()
        {
            // A total-only event still builds its detail text during initialization, but this flag
            // hides it.
            return !Event.Value.IsTotalOnly;
        }
    }
}

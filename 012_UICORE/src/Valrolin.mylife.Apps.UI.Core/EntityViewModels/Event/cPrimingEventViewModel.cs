/*
 * Shows a priming event as the primed amount in units, with two decimals in the user's number
 * format.
 */
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
    class cPrimingEventViewModel : aEventViewModel<cEventJSONCodec<cPriming>>
    {
        public cPrimingEventViewModel(aEvent poEvent)
            : base(new cEventJSONCodec<cPriming>(poEvent))
        {
        }

        protected override string GetValue()
        {
            // N2 always shows two decimals, so 5 becomes "5.00" where the separator is a point.
            return Event.Value.PrimingAmount.ToString("N2", Settings.DecimalFormatProvider);
        }

        protected override string GetUnit()
        {
            return MylifeTranslation.UI_Unit_U;
        }
    }
}

/*
 * Shows a device date change as a localized sentence containing the new date, with no unit.
 */
using MvvmCross.Platform;
using System;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
    class cDateChangedEventViewModel : aEventViewModel<cEventJSONCodec<cDateChanged>>
    {
        public cDateChangedEventViewModel(aEvent poEvent)
            : base(new cEventJSONCodec<cDateChanged>(poEvent))
        {
        }

        protected override string GetValue()
        {
            cDateChanged ltValue = Event.Value;
            // The time is set to midnight and the kind left Unspecified because only the date part
            // is formatted. An invalid year, month or day makes the DateTime constructor throw.
            DateTime ldDateTime = new DateTime(ltValue.Year, ltValue.Month, ltValue.Day, 0, 0, 0, DateTimeKind.Unspecified);
            // Uses the same device short-date format as GetFormattedDate in the base view model.
            string lsDateFormatted = Mvx.Resolve<iFormattingService>().ConvertToDeviceShortDateFormat(ldDateTime);

            return string.Format(MylifeTranslation.Msg_DateChanged, lsDateFormatted);
        }

        protected override string GetUnit()
        {
            return string.Empty;
        }
    }
}

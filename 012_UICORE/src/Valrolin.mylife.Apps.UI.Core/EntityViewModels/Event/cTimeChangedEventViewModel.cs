/*
 * Shows a device time change as a localized sentence containing the new time of day, with no unit.
 */
using MvvmCross.Platform;
using System;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
    class cTimeChangedEventViewModel : aEventViewModel<cEventJSONCodec<cTimeChanged>>
    {
        public cTimeChangedEventViewModel(aEvent poEvent)
            : base(new cEventJSONCodec<cTimeChanged>(poEvent))
        {
        }

        protected override string GetValue()
        {
            cTimeChanged ltValue = Event.Value;
            // Year, month and day are fixed at 1 because only the time part is formatted. An hour,
            // minute or second out of range makes the DateTime constructor throw.
            DateTime ldDateTime = new DateTime(1, 1, 1, ltValue.Hour, ltValue.Minute, ltValue.Second, DateTimeKind.Local);
            // Uses the device time format, as GetFormattedTime does.
            string lsTimeFormatted = Mvx.Resolve<iFormattingService>().ConvertToDeviceTimeFormat(ldDateTime);

            return string.Format(MylifeTranslation.Msg_TimeChanged, lsTimeFormatted);
        }

        protected override string GetUnit()
        {
            return string.Empty;
        }
    }
}

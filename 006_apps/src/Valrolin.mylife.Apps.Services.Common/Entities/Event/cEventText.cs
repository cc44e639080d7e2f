/*
 * Exposes an event's plain text as a String, taking it from ValueText when wrapping an existing
 * event and handing it to the base constructor when creating a new one.
 */
using System;
using System.Collections.Generic;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event
{
    public class cEventText : aEvent<String>
    {
        public cEventText (aEvent poEvent) : base(poEvent)
        {
            Value = ValueText;
        }

        public cEventText(String ptValue, Guid poPatientId, DateTime poEventDateTimeLocal, Boolean pbEventSourceIsManualEntry, Int32 piEventTypeId, List<eMarker> poMarkers = null, String ptUserComment = "") : base(poPatientId, poEventDateTimeLocal, pbEventSourceIsManualEntry, piEventTypeId, String.Empty, poMarkers, ptUserComment, ptValue)
        {
            Value = ptValue;
        }

        public override String GetValueText()
        {
            return Value;
        }
    }
}

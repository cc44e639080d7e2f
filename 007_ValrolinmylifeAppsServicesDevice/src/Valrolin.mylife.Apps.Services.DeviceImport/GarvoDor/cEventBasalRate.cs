/*
 * Wraps a basal rate and its temporary flag as a JSON-codec event. One constructor builds the
 * payload and sets IsRunning and DeviceId; the other copies an existing codec event of the same
 * payload type.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor
{
    using System;
    using Valrolin.mylife.Apps.Services.Common.Entities.Event;
    using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;

    internal class cEventBasalRate : cEventJSONCodec<cBasalRate>
    {
        public cEventBasalRate(decimal pdBasalRateInUPerH, bool pbIsTemporary, Guid poPatientId, DateTime poEventDateTimeLocal, bool pbIsRunning, Guid poDeviceId)
            : base(new cBasalRate { BasalRateInUPerH = pdBasalRateInUPerH, IsTemporary = pbIsTemporary }, poPatientId, poEventDateTimeLocal, false, 17)
        {
            this.IsRunning = pbIsRunning;
            this.DeviceId = poDeviceId;
        }

        public cEventBasalRate(cEventJSONCodec<cBasalRate> poEvent)
            : base(poEvent)
        {
        }
    }
}

using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event
{
    /// <summary>
    /// Event type ids (cManufacturerEventTypeId) as the event readers compare them.
    /// </summary>
    public enum eEventType
    {
        BolusFast = cManufacturerEventTypeId.BOLUS
    }
}

using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event
{
    /// <summary>
    /// Event type ids (cManufacturerEventTypeId) as the event readers compare them.
    /// </summary>
    public enum eEventType
    {
        BolusFast = cManufacturerEventTypeId.BOLUS,
        // UI services (010): last values and the bolus calculator's insulin on board
        ExtendedBolus = cManufacturerEventTypeId.BOLUS_EXTENDED,
        MultiwaveBolus = cManufacturerEventTypeId.BOLUS_COMBINED,
        SBG = cManufacturerEventTypeId.MANUAL_BLOOD_GLUCOSE,
        CBG = cManufacturerEventTypeId.DEVICE_BLOOD_GLUCOSE,
        Carb = cManufacturerEventTypeId.CARBOHYDRATES,
        Basal = cManufacturerEventTypeId.BASAL,
        AdaptiveBasalrate = cManufacturerEventTypeId.BASAL_RATE,
        TemporaryBasalrate = cManufacturerEventTypeId.TEMPORARY_BASAL_RATE,
        PumpStatus = cManufacturerEventTypeId.DELIVERY_STOPPED,
        PumpAlarm = cManufacturerEventTypeId.ALARM,
        TimeChanged = cManufacturerEventTypeId.CHANGED_TIME,
        SystemBootUp = 28 // no readout gives it: after the app's own ids (eEvents)
    }
}

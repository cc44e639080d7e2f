using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event
{
    /// <summary>
    /// Event type ids (cManufacturerEventTypeId) as the event readers compare them.
    /// </summary>
    public enum eEventType
    {
        /// <summary>
        /// Each value equals its manufacturer id, so two members mapped to the same id would be the
        /// same value.
        /// </summary>
        BolusFast = cManufacturerEventTypeId.BOLUS,

        // UI core (012): the event types the logbook, the statistics and the report tell apart
        NONE = cManufacturerEventTypeId.INVALID,
        BgBeforeMeal = cManufacturerEventTypeId.DEVICE_BLOOD_GLUCOSE,
        BgAfterMeal = cManufacturerEventTypeId.MANUAL_BLOOD_GLUCOSE,
        TotalDailyInsulinDose = cManufacturerEventTypeId.TOTAL_DAILY_INSULIN,
        BasalProfileTemp = cManufacturerEventTypeId.TEMPORARY_BASAL_RATE,
        BolusExtended = cManufacturerEventTypeId.BOLUS_EXTENDED,
        BolusCombiExtended = cManufacturerEventTypeId.BOLUS_COMBINED,
        CarbohydrateMeal = cManufacturerEventTypeId.CARBOHYDRATES,
        Exercise = cManufacturerEventTypeId.EXERCISE,
        Suspend = cManufacturerEventTypeId.DELIVERY_STOPPED,
        Suspend_Resolved = cManufacturerEventTypeId.DELIVERY_STARTED,
        PumpAlarm = cManufacturerEventTypeId.ALARM,
        DateChanged = cManufacturerEventTypeId.CHANGED_DATE,
        TimeChanged = cManufacturerEventTypeId.CHANGED_TIME,
        BasalRate = cManufacturerEventTypeId.BASAL_RATE,
        PumpWarning = cManufacturerEventTypeId.INDICATIONS,
        InfusionSetChange = cManufacturerEventTypeId.INFUSION_SET_CHANGE,
        PrimingManual = cManufacturerEventTypeId.PRIMING,
        PumpStopOrPause = cManufacturerEventTypeId.REWIND,
        InsulinBasal = cManufacturerEventTypeId.BASAL,
        PrimingAutomatic = cManufacturerEventTypeId.TUBE_PRIMING,
        PrimingCatheter = cManufacturerEventTypeId.NEEDLE_PRIMING,

        // UI core (012): event types of other pumps, which no readout or entry of this app gives
        PumpInfo,
        /// <summary>
        /// These members take consecutive values, starting one above PrimingCatheter. Adding or
        /// reordering members above them shifts their values.
        /// </summary>
        PumpSettingsChanged,
        AmountLow,
        CartridgeRemoved,
        BolusInfo,
        Suspend_Resolvable,
        Suspend_Stopped,
        SystemBootUp // UI services (010): the bolus calculator's insulin on board starts after it
    }
}

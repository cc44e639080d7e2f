/*
 * Enums shared across the app. Many take their numbers from cManufacturerEventTypeId or the
 * cCommon device ids, so one value can carry several names: 5 is eTherapyEvent.INSULIN,
 * eEvents.BolusByPen and eDBSupportedEvent.AverageBasalMealBolus. Members with explicit numbers
 * keep them when reordered. eGender, eDiabetesType and eDiabetesTherapyType number their later
 * members implicitly, so inserting a member shifts the rest.
 */
namespace Valrolin.mylife.Apps.Resources.Constants
{         
    public enum eEventValueType
    {
        Text = 0,
        Number = 1,
        DecimalTwoPlaces = 2,
        Selection = 3
    }

    /// <summary>
    /// Powers of two, rising from Critical 1 to Debug 16, with no Flags attribute.
    /// </summary>
    public enum eLogSeverity
    {
        Debug = 16,
        Information = 8,
        Warning = 4,
        Error = 2,
        Critical = 1
    }

    /// <summary>
    /// NotSpecified is 3, not 0, so default(eUserType) is PumpUserNoGarvodor.
    /// </summary>
    public enum eUserType
    {
        PumpUserNoGarvodor = 0,
        PumpUserWithGarvodor = 1,
        PenUser = 2,
        NotSpecified = 3
    }
    
    /// <summary>
    /// Female and Male are 1 and 2 implicitly; default(eGender) is NotSpecified.
    /// </summary>
    public enum eGender
    {
        NotSpecified = 0,
        Female,
        Male
    }

    public enum eDiabetesType
    {
        NotSpecified = 0,
        Gestation,
        Type1,
        Type2,
        Other
    }

    public enum eDiabetesTherapyType
    {
        NotSpecified = 0,
        CSII,
        MDI
    }

    /// <summary>
    /// Numbered on its own: Carbohydrates is 3 here but the carbohydrate event id is 8, so a cast
    /// between the two does not carry the meaning over.
    /// </summary>
    public enum eEntryTypes
    {
        None = 0,
        BloodGlucose_MmolL = 1,
        Bloodglucose_MgDl = 2,
        Carbohydrates = 3,
        Basal = 4,
        Bolus = 5,
        Exercise = 6
    }

    // device import (007): event type ids (cManufacturerEventTypeId) of the therapy events a pump readout gives
    public enum eTherapyEvent
    {
        TOTAL_DAILY_DOSE = cManufacturerEventTypeId.TOTAL_DAILY_INSULIN,
        BASAL_RATE_CHANGE = cManufacturerEventTypeId.TEMPORARY_BASAL_RATE,
        INSULIN = cManufacturerEventTypeId.BOLUS,
        EXTENDED_BOLUS = cManufacturerEventTypeId.BOLUS_EXTENDED,
        COMBINED_BOLUS = cManufacturerEventTypeId.BOLUS_COMBINED,
        ALARM = cManufacturerEventTypeId.ALARM,
        DATE_CHANGE = cManufacturerEventTypeId.CHANGED_DATE,
        TIME_CHANGE = cManufacturerEventTypeId.CHANGED_TIME,
        NOTE = cManufacturerEventTypeId.INDICATIONS,
        PRIMING = cManufacturerEventTypeId.PRIMING,
        CARTRIDGE_CHANGE = cManufacturerEventTypeId.REWIND,
        PATCH_PRIMING = cManufacturerEventTypeId.TUBE_PRIMING,
        CANNULA_PRIMING = cManufacturerEventTypeId.NEEDLE_PRIMING
    }

    // device import (007): the pump's insulin delivery stopped or started
    public enum eEvent
    {
        PumpNotChargerMode = cManufacturerEventTypeId.DELIVERY_STOPPED,
        PumpChargerMode = cManufacturerEventTypeId.DELIVERY_STARTED
    }

    // UI services (010): the event type ids data entry writes and the logbook and statistics read; the app's own above eEventType's
    public enum eEvents
    {
        BloodGlucose = cManufacturerEventTypeId.DEVICE_BLOOD_GLUCOSE,
        BloodGlucoseManual = cManufacturerEventTypeId.MANUAL_BLOOD_GLUCOSE,
        TBR = cManufacturerEventTypeId.TEMPORARY_BASAL_RATE,
        BolusByPen = cManufacturerEventTypeId.BOLUS,
        BolusActive = cManufacturerEventTypeId.BOLUS_EXTENDED,
        CarboHydrate = cManufacturerEventTypeId.CARBOHYDRATES,
        ExerciseMinutes = cManufacturerEventTypeId.EXERCISE,
        DeliverySuspension = cManufacturerEventTypeId.DELIVERY_STOPPED,
        PumpSwitchOffOn = cManufacturerEventTypeId.DELIVERY_STARTED,
        BasalRate = cManufacturerEventTypeId.BASAL_RATE,
        InfusionSetChange = cManufacturerEventTypeId.INFUSION_SET_CHANGE,
        ManualSubstituteBasal = cManufacturerEventTypeId.BASAL,
        /// <summary>
        /// 40 to 42 are app ids not defined in cManufacturerEventTypeId; 1000 matches
        /// cCommon.MINIMUM_PATIENT_EVENT_TYPE but is a separate literal.
        /// </summary>
        BolusByCarboCalculation = 40,
        SGlucBGR = 41,
        IobAtBolusTime = 42,
        FirstUserDefinedEventTypeId = 1000
    }

    /// <summary>
    /// 0 to 11, in the same order as the cMarker codes.
    /// </summary>
    public enum eMarker
    {
        PreMeal = 0,
        PostMeal = 1,
        PreBedtime = 2,
        MissedMeal = 3,
        Exercise = 4,
        Sickness = 5,
        SpecialEvent = 6, // oder Sondereignis
        MissedBolus = 7,
        Ketones = 8,

        Stress = 9,
        Menstruation = 10,
        Alcohol = 11
    }


    public enum  eBolusType
    {
        /// <summary>
        /// There is no Flags attribute, but MealWithCorrection 3 is Meal 1 | Correction 2, so
        /// (value &amp; Correction) != 0 holds for Correction and MealWithCorrection alike.
        /// </summary>
        Unknown = 0,
        Meal = 1,
        Correction = 2,
        MealWithCorrection = 3
    }
    // Umwandlung in mmoll erfolgt immer im UI. Internal soll immer Gluc. mg/dl genutzt werden.
    public enum eBloodGlucoseUnit
    {
        BasedOnWeight = 1, // mg/dl
        BasedOnMolarity = 2 //mmol/L
    }

    /// <summary>
    /// Like eBloodGlucoseUnit, the unit enums start at 1, so the default value 0 is no named
    /// member; cCommon and cSettingKeys name the defaults explicitly.
    /// </summary>
    public enum eWeightUnit
    {
        Kilogram = 1,
        Pound = 2
    }

    public enum eNutritionUnit
    {
        Carbohydrates = 1,
        Broteinheiten = 2
    }

    public enum eHeightUnit
    {
        Centimeter = 1,
        Feet = 2
    }

    // storage (009): event type ids of the EVENT_TYPE table and device type ids of the DEVICE_TYPE table
    public enum eDBSupportedEvent
    {
        /// <summary>
        /// Covers only the ids 1, 2, 5, 8, 19 and 20.
        /// </summary>
        BloodGlucosePump = cManufacturerEventTypeId.DEVICE_BLOOD_GLUCOSE,
        BloodGlucoseManual = cManufacturerEventTypeId.MANUAL_BLOOD_GLUCOSE,
        AverageBasalMealBolus = cManufacturerEventTypeId.BOLUS,
        Carbs = cManufacturerEventTypeId.CARBOHYDRATES,
        InfusionSite = cManufacturerEventTypeId.INFUSION_SET_CHANGE,
        PrimingEvent = cManufacturerEventTypeId.PRIMING
    }

    /// <summary>
    /// Its only member takes cCommon.DEVICE_TYPE_ID_GARVODOR (1); eCLOUD_DEVICE_TYPE below uses the
    /// same id and adds OMNIPOD as 2.
    /// </summary>
    public enum eDeviceType
    {
        GarvoDor = cCommon.DEVICE_TYPE_ID_GARVODOR
    }

    // UI services (010): the device types of the pump settings the cloud syncs
    public enum eCLOUD_DEVICE_TYPE
    {
        GARVODOR_V1_X_CASED = cCommon.DEVICE_TYPE_ID_GARVODOR,
        OMNIPOD = cCommon.DEVICE_TYPE_ID_OMNIPOD
    }
}

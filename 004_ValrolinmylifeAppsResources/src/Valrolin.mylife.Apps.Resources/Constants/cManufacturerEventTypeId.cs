/*
 * Event type ids 1 to 24, plus INVALID as -1. The members of eTherapyEvent, eEvent, eEvents and
 * eDBSupportedEvent take their values from these constants, so renumbering one moves those members
 * too. The ids in cCommon.PDF_EXPORT_REPORT_EVENTTYPE_IDS are plain literals and would not follow.
 */
namespace Valrolin.mylife.Apps.Resources.Constants
{
    public static class cManufacturerEventTypeId
    {
        /// <summary>
        /// -1 lies outside 1 to 24, outside the app ids 40 to 42 and outside the user ids from
        /// 1000.
        /// </summary>
        public const int INVALID = -1;
        public const int DEVICE_BLOOD_GLUCOSE = 1;
        public const int MANUAL_BLOOD_GLUCOSE = 2;
        public const int TOTAL_DAILY_INSULIN = 3;
        public const int TEMPORARY_BASAL_RATE = 4;
        public const int BOLUS = 5;
        public const int BOLUS_EXTENDED = 6;
        public const int BOLUS_COMBINED = 7;
        public const int CARBOHYDRATES = 8;
        public const int EXERCISE = 9;
        public const int POD_ACTIVATED = 10;
        public const int POD_DEACTIVATED = 11;
        public const int DELIVERY_STOPPED = 12;
        public const int DELIVERY_STARTED = 13;
        public const int ALARM = 14;
        public const int CHANGED_DATE = 15;
        public const int CHANGED_TIME = 16;
        public const int BASAL_RATE = 17;
        public const int INDICATIONS = 18;
        public const int INFUSION_SET_CHANGE = 19;
        public const int PRIMING = 20;
        public const int REWIND = 21;
        public const int BASAL = 22;
        public const int TUBE_PRIMING = 23;
        public const int NEEDLE_PRIMING = 24;
    }
}

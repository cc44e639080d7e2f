/*
 * A snapshot of a patient's latest basal, blood glucose, carb and bolus events, plus sync and
 * import times. Most readings are computed properties over stored event objects, so each one is
 * null while its event is unset and follows the event when it is replaced. Setters are internal
 * except on IsPumpUser.
 */
namespace Valrolin.mylife.Apps.Services.UIService.UIEventService
{
    using System;
    using Valrolin.mylife.Apps.Services.Common.Entities.Event;
    using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;

    public class cLastValues
    {
        public Guid PatientId { get; internal set; }


        public eBasalrateProgramms ActiveBasalrateProgramm { get; internal set; }

        /// <summary>
        /// Each basal program, A or B, has an on and an off state; None is 0.
        /// </summary>
        public enum eBasalrateProgramms
        {
            None = 0,
            A_On = 1,
            B_On = 2,
            A_Off = 3,
            B_Off = 4,
        }



        public cEventDecimal BasalEvent { get; internal set; }
        public decimal? BasalInU => BasalEvent?.Value;
        public DateTime? BasalDateTime => BasalEvent?.EventDateTimeLocal;


        /// <summary>
        /// Unlike BasalInU, the basal rate and its start and end times are stored directly rather
        /// than read from an event.
        /// </summary>
        public decimal? BasalRateInUPerh { get; internal set; }
        public DateTime? BasalRateDateTimeStart { get;  internal set;  }
        public DateTime? BasalRateDateTimeEnd { get; internal set; }
        public bool IsTemporaryBasalRateRunning { get; internal set; }


        public cEventBloodGlucose BloodGlucoseEvent { get; internal set; }
        public decimal? BloodGlucoseInMgDL => BloodGlucoseEvent?.Value;
        public cEventBloodGlucose.eBGValueType? BloodGlucoseValueType => BloodGlucoseEvent?.BGValueType;
        public DateTime? BloodGlucoseDateTime => BloodGlucoseEvent?.EventDateTimeLocal;


        public cEventDecimal CarbEvent { get; internal set; }
        public decimal? CarboHydratesInG => CarbEvent?.Value;
        public DateTime? CarboHydratesDateTime => CarbEvent?.EventDateTimeLocal;


        public cEventJSONCodec<cBolus> BolusEvent { get; internal set; }
        /// <summary>
        /// Null when there is no bolus event or when the event's Value is null.
        /// </summary>
        public decimal? BolusInU => BolusEvent?.Value?.AmountOfTotalBolusInU;
        public DateTime? BolusDateTime => BolusEvent?.EventDateTimeLocal;
        public int? BolusEventTypeId => BolusEvent?.EventTypeId;
        public bool? BolusWasManuallyApplied => BolusEvent?.EventSourceIsManualEntry;
        /// <summary>
        /// Unlike the nullable bolus properties, this is false rather than null when no bolus event
        /// is set.
        /// </summary>
        public bool IsBolusRunning => BolusEvent != null && BolusEvent.IsRunning;
        public decimal? IoB => BolusEvent?.Value?.IoB;


        public DateTime? GarvodorImportDateTime { get; internal set; }
        public DateTime? CloudSyncDateTime { get; internal set; }
        public bool? IsLastCloudSyncSuccessful { get; internal set; }
        public bool IsPumpUser { get; set; }
        public long? GarvodorImportTimeDeltaInSeconds { get; internal set; }
    }
}

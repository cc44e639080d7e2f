namespace Valrolin.mylife.Apps.Services.UIService.UIEventService
{
    using Valrolin.mylife.Apps.Services.Common.Entities.Event;
    using ORMEvent = Valrolin.mylife.Apps.Services.Storage.ORM.cEvent;
    using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
    using Valrolin.mylife.Apps.Resources.Constants;

    public class cEventFactory
    {
        /// <summary>
        /// Converts the database object into an application object.
        /// </summary>
        /// <param name="poEvent">The entity.</param>
        /// <returns>The converted entity.</returns>
        public static aEvent ToEntity(ORMEvent poEvent)
        {
            // The row's BgValueType is only used when the event is a blood glucose measurement.
            return ToEntity(poEvent.ToEntity(), poEvent.BgValueType);
        }

        /// <summary>
        /// Takes an event that has already been converted, so callers without an ORM row can still
        /// get the typed event.
        /// </summary>
        public static aEvent ToEntity(aEvent poEvent, int piBgValueType)
        {
            // Dispatches on raw type ids. Unknown ids fall through to cEventText, so a new typed
            // event needs its own case here.
            switch (poEvent.EventTypeId)
            {
                // Speziell für BG-Messungen: Wertyp aus Datenbank übernehmen
                case 1:		// eCloudEventType.BloodGlucoseInvalidBolus
                case 2:     // eCloudEventType.BloodGlucoseValidBolus
                    // The int is cast to eBGValueType without a range check. An undefined number
                    // gives an enum value that has no name.
                    return new cEventBloodGlucose(poEvent, (cEventBloodGlucose.eBGValueType)piBgValueType);

                // Formatierte Texte
                case 14:    // eCloudEventType.Approach
                case 18:    // eCloudEventType.MaxDose
                case 21:    // eCloudEventType.PriorBloodGlucoseAlert
                    return new cEventJSONCodec<cFormattedText>(poEvent);

                // Decimal als Content
                case 8:     // eCloudEventType.CarbAmount
                case 9:     // eCloudEventType.StepSize
                case 22:    // eCloudEventType.InsulinSensitivityFactor
                    return new cEventDecimal(poEvent);

                // Codec: eBasalrateValue
                case 17:    // eCloudEventType.SetBasalRate
                    return new cEventJSONCodec<cBasalRate>(poEvent);

                // Codec: eBasalrateValue
                case 4:     // eCloudEventType.SetBasalRateProfile
                    return new cEventJSONCodec<cBasalProfileTemp>(poEvent);

                // Codec: eBolusValue
                case 5:     // eCloudEventType.BolusBegin
                case 6:     // eCloudEventType.BolusSuccessful
                case 7:     // eCloudEventType.BolusAborted
                    return new cEventJSONCodec<cBolus>(poEvent);

                // Codec: ePrimingType
                case 20:    // eCloudEventType.HighPriming
                case 23:    // eCloudEventType.Priming
                case 24:    // eCloudEventType.FinishPriming
                    return new cEventJSONCodec<cPriming>(poEvent);

                // Codec: eDateChanged
                case 15:    // eCloudEventType.DateChanged
                    return new cEventJSONCodec<cDateChanged>(poEvent);

                // Codec: eTimeChanged
                case 16:    // eCloudEventType.TimeChanged
                    return new cEventJSONCodec<cTimeChanged>(poEvent);

                // Codec: eTotalDailyInsulinValue
                case 3:     // eCloudEventType.TotalDailyInsulinyBegin
                    return new cEventJSONCodec<cTotalDailyInsulin>(poEvent);

                // Standardtext
                case -1:	// eCloudEventType.UndefinedLogMsg
                case 10:	// eCloudEventType.ReservoirChanged
                case 11:	// eCloudEventType.InsulinAdministrationStopped
                case 12:	// eCloudEventType.InsulinAdministrationStarted
                case 13:	// eCloudEventType.BasalProfileSelected
                case 19:	// eCloudEventType.InExtended
                // The listed cases are for readability only. They produce the same cEventText as
                // any unlisted id.
                default:
                    return new cEventText(poEvent);
            }
        }
    }
}

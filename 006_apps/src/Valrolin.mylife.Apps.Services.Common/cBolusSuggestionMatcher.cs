/*
 * Matches a patient's insulin bolus events against stored bolus calculator suggestions and returns
 * enriched copies of the events. The constructor starts a single repository query for the
 * patient's suggestions, and every method awaits that same task, so they all share one list.
 * GetMatchedBolusEvents filters events by patient and type and passes each one to
 * TryMatchBolusEvent. That method takes the earliest suggestion near the event's time, copies the
 * event, fills its calculation fields and removes the suggestion from the shared list.
 * CleanUpSuggestions deletes stored suggestions older than one day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using ORM_cEvent = Valrolin.mylife.Apps.Services.Storage.ORM.cEvent;

namespace Valrolin.mylife.Apps.Services.Common
{
    public class cBolusSuggestionMatcher
    {
        private cPatientBolusCalcSuggestionsRepository moRepository;
        private Guid moPatientId;
        /// <summary>
        /// Every await of this task yields the same list object, so a removal in TryMatchBolusEvent
        /// is seen by every later match on this instance.
        /// </summary>
        private Task<List<cPatientBolusCalcSuggestions>> moSuggestionsTask;

        public cBolusSuggestionMatcher(iStorageService poStorageService, Guid poPatientId)
        {
            moRepository = new cPatientBolusCalcSuggestionsRepository(poStorageService);
            // The query starts here, before any method awaits it.
            moSuggestionsTask = moRepository.Get(loEntry => loEntry.PatientId == poPatientId);
            this.moPatientId = poPatientId;
        }

        /// <summary>
        /// Returns the earliest suggestion whose timestamp is after 30 minutes before the event and
        /// at or before 5 minutes after it, or null if there is none. For an event at 12:00 UTC,
        /// any timestamp from just after 11:30 up to 12:05 qualifies; given 11:40 and 11:55, the
        /// loop returns 11:40 on its first pass.
        /// </summary>
        protected cPatientBolusCalcSuggestions FindSuggestion(cEventJSONCodec<cBolus> poBolusEvent, List<cPatientBolusCalcSuggestions> poSuggestions)
        {
            // The event time is converted to UTC so it can be compared with the suggestion
            // timestamps.
            DateTime loEventDateTimeUTC = poBolusEvent.EventDateTimeLocal.ToUniversalTime();

            DateTime loEventDateTimeUTC5 = loEventDateTimeUTC.AddMinutes(5);
            DateTime loEventDateTimeMinus30 = loEventDateTimeUTC.AddMinutes(-30);

            foreach (cPatientBolusCalcSuggestions loSuggestion in poSuggestions
                .Where(loSuggestion => loSuggestion.TimeStamp <= loEventDateTimeUTC5 && loSuggestion.TimeStamp > loEventDateTimeMinus30)
                .OrderBy(loSuggestion => loSuggestion.TimeStamp))
            {
                return loSuggestion;
            }

            return null;
        }

        public async Task<List<ORM_cEvent>> GetMatchedBolusEvents(IEnumerable<ORM_cEvent> poEvents)
        {
            List<ORM_cEvent> loMatchedBolusEvents = new List<ORM_cEvent>();

            foreach (ORM_cEvent loEvent in poEvents)
            {
                // After the first pass the task is already complete, so later awaits return the
                // list at once.
                List<cPatientBolusCalcSuggestions> loSuggestions = await moSuggestionsTask;

                // Stops at the first event once no suggestions are left, whether none were stored
                // or earlier matches used them all; the remaining events are skipped.
                if (!loSuggestions.Any())
                {
                    break;
                }

                // Only this patient's events with type id 5, 7 or 6 are tried.
                if (loEvent.PatientId == moPatientId
                    && loEvent.EventTypeId.IsElementOf(new int[] { 5, 7, 6 })
                )
                {
                    cTryResult<cEventJSONCodec<cBolus>> loBolusEvent = await TryMatchBolusEvent(new cEventJSONCodec<cBolus>(loEvent.ToEntity()));

                    if (loBolusEvent)
                    {
                        // Only matched events reach the result, converted back to ORM form.
                        loMatchedBolusEvents.Add(loBolusEvent.Result.ToORM());
                    }
                }
            }

            return loMatchedBolusEvents;
        }

        /// <summary>
        /// Overload for the base event type; any event that is not a bolus codec returns False.
        /// </summary>
        public async Task<cTryResult<cEventJSONCodec<cBolus>>> TryMatchBolusEvent(aEvent poEvent)
        {
            if (poEvent is cEventJSONCodec<cBolus> loBolusEvent)
            {
                return await TryMatchBolusEvent(loBolusEvent);
            }
            return cTryResult<cEventJSONCodec<cBolus>>.False;
        }

        public async Task<cTryResult<cEventJSONCodec<cBolus>>> TryMatchBolusEvent(cEventJSONCodec<cBolus> poBolusEvent)
        {
            // Deleted events are skipped, and so are events already marked as calculated, so a
            // bolus is never enriched twice.
            if (poBolusEvent.Deleted || poBolusEvent.Value.Calculated)
            {
                return cTryResult<cEventJSONCodec<cBolus>>.False;
            }

            // Get List of cPatientBolusCalcSuggestions
            List<cPatientBolusCalcSuggestions> loSuggestions = await moSuggestionsTask;

            // Check if we have an entry with maximum 30 min before and 5 minute after local bolus event (time difference between device and cloud may happen)
            cPatientBolusCalcSuggestions loSuggestion = FindSuggestion(poBolusEvent, loSuggestions);

            // Could not find a match so exit
            if (loSuggestion == null)
            {
                return cTryResult<cEventJSONCodec<cBolus>>.False;
            }

            // Copy event (original has a reference) do not alter this original; otherwise the stored event might be manipulated without a uploaded/new calculated flag
            cEventJSONCodec<cBolus> loCalculatedBolusEvent = new cEventJSONCodec<cBolus>(poBolusEvent);

            cBolus loCalculatedBolusEventValue = loCalculatedBolusEvent.Value;
            {
                // Now use attributes from suggested event BPC
                loCalculatedBolusEventValue.Calculated = true;
                loCalculatedBolusEventValue.CalcBG = loSuggestion.BloodGlucoseInMgPerDL;
                loCalculatedBolusEventValue.CalcCarbs = loSuggestion.CarbohydratesInG;
                loCalculatedBolusEventValue.CalcCorrectionFactor = loSuggestion.CorrectionFactorInMgPerDLPerU;
                // The suggestion's duration is cast to decimal to fit the bolus field.
                loCalculatedBolusEventValue.CalcDurationInsulinActivity = (decimal)loSuggestion.DurationOfInsulinActivityInMin;
                loCalculatedBolusEventValue.CalcICRatio = loSuggestion.ICRatioInGCarbs;
                loCalculatedBolusEventValue.CalcTargetBG = loSuggestion.TargetBloodGlucoseInMgPerDL;

                loCalculatedBolusEventValue.IoB = loSuggestion.IoBInU;

                loCalculatedBolusEventValue.SuggestedTotalBolus = loSuggestion.TotalBolusInU;

                loCalculatedBolusEventValue.SuggestedMealBolus = loSuggestion.MealBolusInU;
                loCalculatedBolusEventValue.SuggestedCorrectionBolus = loSuggestion.CorrectionBolusInU;
            }

            // Removing it from the shared list stops the same suggestion from matching another
            // event on this instance, even while it stays in storage.
            loSuggestions.Remove(loSuggestion);

            // Delete suggestion from storage service once the bolus is no longer running
            if (!poBolusEvent.IsRunning)
            {
                // A running bolus leaves the suggestion in storage, so a new instance, which
                // reloads the list, can match it again later.
                await moRepository.Delete(loSuggestion);
            }

            return new cTryResult<cEventJSONCodec<cBolus>>(loCalculatedBolusEvent);
        }

        public async Task CleanUpSuggestions()
        {
            List<cPatientBolusCalcSuggestions> loSuggestions = await moSuggestionsTask;

            // The cutoff is 24 hours before the current UTC time.
            DateTime loOneDay = DateTime.UtcNow.AddDays(-1);

            // A separate query fetches the old entries, which are then deleted one at a time in
            // sequence.
            List<cPatientBolusCalcSuggestions> loEntriesoldThenOneDay = await moRepository.Get(loRow => loRow.PatientId == moPatientId && loRow.TimeStamp < loOneDay);

            foreach (cPatientBolusCalcSuggestions loEntry in loEntriesoldThenOneDay)
            {
                await moRepository.Delete(loEntry);
            }
        }
    }
}

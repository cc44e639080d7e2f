/*
 * Keeps a list of time slots in order and without overlaps, and changes it when a slot is added,
 * edited or removed. Each public method changes the caller's list and its slot objects in place.
 * Each returns a cResult holding a success flag, a translated error message on failure, and a
 * resulting list, which is sorted by From.TimeForValidation in all paths but one. Adding first
 * finds the existing slots the new one overlaps. It then hands each overlap to a private handler
 * that trims, splits, replaces or relabels the affected slot. Edits either adjust the neighbouring
 * slot directly or remove the old slot and re-add the edited one through the same overlap
 * handling.
 */
namespace Valrolin.mylife.Apps.UI.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Valrolin.mylife.Apps.Resources.AppLanguage;
    using Valrolin.mylife.Apps.Services.Storage;
    using Valrolin.mylife.Apps.UI.Core.Models;
    using static Valrolin.mylife.Apps.UI.Core.ITimeslotValidatableExtensions;

    /// <summary>
    /// Holds no fields, so every call works only on the list and slots passed in, and one instance
    /// can serve any number of lists.
    /// </summary>
    public class cTimeslotService
    {
        /// <summary>
        /// Adds the time slot to collection.
        /// </summary>
        /// <returns>The time slot to collection.</returns>
        /// <param name="pcolTimeslots">Pcol timeslots.</param>
        /// <param name="poNewTimeSlot">Po new time slot.</param>
        public cResult AddTimeSlotToCollection(List<iTimeslotValidateable> pcolTimeSlots, iTimeslotValidateable poNewTimeSlot)
        {
            // Stays as the result when no handler replaces it; every handler call below overwrites
            // it, so what is returned comes from the last overlap handled.
            var loRes = new cResult(true, pcolTimeSlots);
            var lcolOverlappingTimeslots = new List<iTimeslotValidateable>();

            // if no list, add new wholeday (0:00 - 23:59 will automatically added in AddFirstSegment).
            if (!pcolTimeSlots.Any())
            {
                // An empty list needs no overlap resolution: the new slot is inserted and padded
                // out to the whole day.
                return AddFirstSegment(pcolTimeSlots, poNewTimeSlot);
            }

            // go for every timeslot, when overlapping found -> divide them add together.
            var colSorted = pcolTimeSlots.OrderBy(x => x.From.TimeForValidation).ToList();
            // colSorted is a new list, so the handlers below add and remove items in this copy
            // rather than in pcolTimeSlots, though the slot objects themselves are shared.
            foreach (var loExistingTimeSlot in colSorted)
            {
                // Collected in start order because colSorted is sorted, so the handlers run from
                // the earliest overlapping slot to the latest.
                if (loExistingTimeSlot.ComparedObjectIsOverlapping(poNewTimeSlot) != TimeSlotOverlapping.none)
                {
                    lcolOverlappingTimeslots.Add(loExistingTimeSlot);
                }
            }

            // With no overlap the result is the existing slots re-sorted; the new slot is not
            // inserted on this path.
            if (!lcolOverlappingTimeslots.Any())
            {
                return new cResult(true, colSorted.ToList());
            }

            // Every handler gets the same colSorted, so changes made for one overlap (trimmed
            // times, removed or added slots) are seen by the next handler rather than
            // loRes.Result.
            for (int liOverlappingPosition = 0; liOverlappingPosition <= lcolOverlappingTimeslots.ToList().Count - 1; liOverlappingPosition++)
            {
                // The overlap kind is asked again here, after earlier handlers may already have
                // moved times on the shared slot objects.
                var overlapping = lcolOverlappingTimeslots.ElementAt(liOverlappingPosition).ComparedObjectIsOverlapping(poNewTimeSlot);
                if (overlapping == TimeSlotOverlapping.inside)
                {
                    loRes = AddSegmentInside(colSorted, poNewTimeSlot, lcolOverlappingTimeslots.ElementAt(liOverlappingPosition));
                }
                else if (overlapping == TimeSlotOverlapping.enclosing)
                {
                    loRes = AddSegmentEnclosing(colSorted, poNewTimeSlot, lcolOverlappingTimeslots.ElementAt(liOverlappingPosition));
                }
                else if (overlapping == TimeSlotOverlapping.start)
                {
                    loRes = AddSegmentStart(colSorted, poNewTimeSlot, lcolOverlappingTimeslots.ElementAt(liOverlappingPosition));
                }
                else if (overlapping == TimeSlotOverlapping.end)
                {
                    loRes = AddSegmentEnd(colSorted, poNewTimeSlot, lcolOverlappingTimeslots.ElementAt(liOverlappingPosition));
                }
                else if (overlapping == TimeSlotOverlapping.equals)
                {
                    loRes = AddSegmentEquals(colSorted, poNewTimeSlot, lcolOverlappingTimeslots.ElementAt(liOverlappingPosition));
                }


                // The first failing handler ends the loop, and its result, which carries its own
                // list, is returned as is.
                if (!loRes.IsSuccessful)
                {
                    return loRes;
                }
            }

            return loRes;
        }

        /// <summary>
        /// Adds the segment equals.
        /// </summary>
        /// <returns>The segment equals.</returns>
        /// <param name="pcolTimeSlots">Po time slot list.</param>
        /// <param name="poNewTimeSlot">Po new time slot.</param>
        private cResult AddSegmentEquals(List<iTimeslotValidateable> pcolTimeSlots, iTimeslotValidateable poNewTimeSlot, iTimeslotValidateable poOverlappingTimeslot)
        {
            // First throws if no slot has that Id, so the overlapping slot must come from
            // pcolTimeSlots itself.
            var timeslot = pcolTimeSlots.Where(x => x.Id == poOverlappingTimeslot.Id).First();
            // Same range means no split is needed: only the label or value of the existing slot
            // changes, and the new slot object is not added.
            timeslot.Value = poNewTimeSlot.Value;
            return new cResult(true, pcolTimeSlots.OrderBy(x => x.From.TimeForValidation).ToList());
        }

        /// <summary>
        /// Adds the first time slot to the collection, also filling non existing timeslots.
        /// </summary>
        /// <param name="pcolTimeSlots">Collection of timeslots.</param>
        /// <param name="poFirstTimeSlot">New timeslot.</param>
        /// <returns>Wether this oepration was sucessfull, and if not, an error messages.</returns>
        private cResult AddFirstSegment(List<iTimeslotValidateable> pcolTimeSlots, iTimeslotValidateable poFirstTimeSlot)
        {
            // The new slot goes in first, and the padding slots are cloned from it, so they carry
            // its other data under new times.
            pcolTimeSlots.Add(poFirstTimeSlot);

            // True whenever the start is not exactly 00:00, e.g. 08:00 gives a filler slot from
            // midnight to 08:00.
            if ((poFirstTimeSlot.From.Time.Hour != 0) || ((poFirstTimeSlot.From.Time.Hour == 0) && (poFirstTimeSlot.From.Time.Minute != 0)))
            {
                var item = poFirstTimeSlot.GetCloneNewStartAndEndTime(new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day, 0, 0, 0, 0), poFirstTimeSlot.From.Time, true);
                pcolTimeSlots.Add(item);
            }

            // Same test for the end: a slot ending at 17:00 gets a filler from 17:00 to midnight
            // of the same DateTime.MinValue date. Input 08:00–17:00 thus yields 00:00–08:00,
            // 08:00–17:00, 17:00–00:00.
            if (poFirstTimeSlot.To.Time.Hour != 0 || poFirstTimeSlot.To.Time.Hour == 0 && poFirstTimeSlot.To.Time.Minute != 0)
            {
                var items = poFirstTimeSlot.GetCloneNewStartAndEndTime(poFirstTimeSlot.To.Time, new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day, 0, 0, 0), true);
                pcolTimeSlots.Add(items);
            }

            // Sort elements until finish.
            return new cResult(true, pcolTimeSlots.OrderBy(x => x.From.TimeForValidation).ToList());
        }

        /// <summary>
        /// Adds the segment end.
        /// </summary>
        /// <returns>Wether it was successful or not.</returns>
        /// <param name="pcolTimeSlots">List with timeslots.</param>
        /// <param name="poNewTimeSlot">New Timeslot.</param>
        /// <param name="coExistingTimeslot">Existing Timeslot.</param>
        private cResult AddSegmentEnd(List<iTimeslotValidateable> pcolTimeSlots, iTimeslotValidateable poNewTimeSlot, iTimeslotValidateable coExistingTimeslot)
        {
            // Rejects lists that already hold 8 or more slots before anything is changed, so on
            // failure the list is untouched.
            if (pcolTimeSlots.Count > 7)
            {
                return new cResult(false, MylifeTranslation.Err_TooManyTimeslots, pcolTimeSlots);
            }

            var timeslot = pcolTimeSlots.Where(x => x.Id == coExistingTimeslot.Id).FirstOrDefault();
            // The existing slot now starts where the new one ends, giving up its front part:
            // existing 10:00–14:00 and new 09:00–11:00 leave the existing slot as 11:00–14:00.
            timeslot.From.Time = poNewTimeSlot.To.Time;

            // The Id check stops the new slot from being added twice when an earlier overlap in
            // the same AddTimeSlotToCollection pass already added it.
            var newtimeslot = pcolTimeSlots.Where(x => x.Id == poNewTimeSlot.Id).FirstOrDefault();
            if (newtimeslot == null)
            {
                pcolTimeSlots.Add(poNewTimeSlot);
            }

            // Sort elements until finish.
            return new cResult(true, pcolTimeSlots.OrderBy(x => x.From.TimeForValidation).ToList());
        }

        /// <summary>
        /// Adds the segment on start.
        /// </summary>
        /// <param name="pcolTimeSlots">List with timeslots.</param>
        /// <param name="poNewTimeSlot">New Timeslot.</param>
        /// <param name="coExistingTimeslot">Existing Timeslot.</param>
        private cResult AddSegmentStart(List<iTimeslotValidateable> pcolTimeSlots, iTimeslotValidateable poNewTimeSlot, iTimeslotValidateable coExistingTimeslot)
        {
            if (pcolTimeSlots.Count > 7)
            {
                return new cResult(false, MylifeTranslation.Err_TooManyTimeslots, pcolTimeSlots);
            }

            // Alter end time of existng time slot.
            var timeslot = pcolTimeSlots.Where(x => x.Id == coExistingTimeslot.Id).FirstOrDefault();
            // The existing slot now ends where the new one starts: existing 08:00–12:00 and new
            // 10:00–13:00 leave it as 08:00–10:00.
            timeslot.To.Time = poNewTimeSlot.From.Time;
            // If the new slot begins exactly where the existing one began, the trim leaves a
            // zero-length slot, which is dropped instead of kept.
            if (timeslot.To.TimeForValidation == timeslot.From.TimeForValidation)
            {
                if (!pcolTimeSlots.Remove(timeslot))
                {
                    return new cResult(false, MylifeTranslation.Err_ErrorDuringTimeslotCreation, pcolTimeSlots);
                }
            }

            // Unlike the end and enclosing handlers, this adds the new slot with no Id check.
            pcolTimeSlots.Add(poNewTimeSlot);

            // Sort elements until finish.
            return new cResult(true, pcolTimeSlots.OrderBy(x => x.From.TimeForValidation).ToList());
        }

        /// <summary>
        /// Adds the segment when new has the start from segment 1 (before) and end from segment 2 (after)
        /// </summary>
        /// <param name="pcolTimeSlots">List with timeslots.</param>
        /// <param name="poNewTimeSlot">New Timeslot.</param>
        /// <param name="coExistingTimeslot">Existing Timeslot.</param>
        private cResult AddSegmentEnclosing(List<iTimeslotValidateable> pcolTimeSlots, iTimeslotValidateable poNewTimeSlot, iTimeslotValidateable coExistingTimeslot)
        {
            // Copy of the list before removal, returned with the error so the result shows the
            // earlier state.
            var pcolTimeSlotsAttempt = new List<iTimeslotValidateable>(pcolTimeSlots);
            // The new slot covers the whole existing slot, so the existing one is removed instead
            // of trimmed.
            if (!pcolTimeSlots.Remove(pcolTimeSlots.Where(x => x.Id == coExistingTimeslot.Id).FirstOrDefault()))
            {
                return new cResult(false, MylifeTranslation.Err_ErrorDuringTimeslotCreation, pcolTimeSlotsAttempt);
            }

            // If the timeslot is not existing, add it to the collection
            if ((pcolTimeSlots.Where(x => x.Id == poNewTimeSlot.Id).FirstOrDefault()) == null)
            {

                // Added at most once even when it encloses several existing slots handled one
                // after another.
                pcolTimeSlots.Add(poNewTimeSlot);
            }

            // Sort elements until finish.
            return new cResult(true, pcolTimeSlots.OrderBy(x => x.From.TimeForValidation).ToList());
        }

        /// <summary>
        /// Adds the segment when new is element Inside element
        /// </summary>
        /// <param name="pcolTimeSlots">List with timeslots.</param>
        /// <param name="poNewTimeSlot">New Timeslot.</param>
        /// <param name="poEnclosingSegment">Existing Timeslot.</param>
        private cResult AddSegmentInside(List<iTimeslotValidateable> pcolTimeSlots, iTimeslotValidateable poNewTimeSlot, iTimeslotValidateable poEnclosingSegment)
        {
            // Copy taken before any change; on either failure below, the result carries this copy
            // while pcolTimeSlots keeps the changes made so far.
            var pcolTimeSlotsAttempt = new List<iTimeslotValidateable>(pcolTimeSlots);
            if (!pcolTimeSlots.Remove(pcolTimeSlots.Where(slot => slot.Id == poEnclosingSegment.Id).FirstOrDefault()))
            {
                return new cResult(false, MylifeTranslation.Err_ErrorDuringTimeslotCreation, pcolTimeSlotsAttempt);
            }
            // The enclosing slot is split into two clones around the new slot: enclosing
            // 08:00–18:00 and new 12:00–14:00 give 08:00–12:00, 12:00–14:00 and 14:00–18:00. The
            // clones differ only in the flag passed.
            var lNewSegmentBeforeInside = poEnclosingSegment.GetCloneNewEndTime(poNewTimeSlot.From.Time, false);
            var lNewSegmentAfterInside = poEnclosingSegment.GetCloneNewStartTime(poNewTimeSlot.To.Time, true);

            pcolTimeSlots.Add(lNewSegmentBeforeInside);
            pcolTimeSlots.Add(lNewSegmentAfterInside);

            // If the timeslot is not existing, add it to the collection
            if ((pcolTimeSlots.Where(x => x.Id == poNewTimeSlot.Id).FirstOrDefault()) == null)
            {
                pcolTimeSlots.Add(poNewTimeSlot);
            }

            // A split grows the list by up to two slots, so the size limit is checked afterwards:
            // at most 8 slots are allowed.
            if (pcolTimeSlots.Count <= 8)
            {
                return new cResult(true, pcolTimeSlots.OrderBy(x => x.From.TimeForValidation).ToList());
            }

            return new cResult(false, Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.Err_TooManyTimeslots, pcolTimeSlotsAttempt);
        }

        /// <summary>
        /// Edits the time slot start time.
        /// </summary>
        /// <returns>The time slot start time later.</returns>
        /// <param name="poOldElement">Po old element.</param>
        /// <param name="poEditedElement">Po edited element.</param>
        public cResult EditTimeSlotStartTimeLater(List<iTimeslotValidateable> pcolTimeslots, iTimeslotValidateable poOldElement, iTimeslotValidateable poEditedElement)
        {
            // Same limit as the add handlers: 8 or more slots are refused before the edit.
            if (pcolTimeslots.Count > 7)
            {
                return new cResult(false, MylifeTranslation.Err_TooManyTimeslots, pcolTimeslots);
            }

            // Built before the old slot is removed: the clone keeps the old start and ends at the
            // new start, so old 08:00–12:00 edited to 09:00–12:00 leaves 08:00–09:00 plus the
            // edited 09:00–12:00.
            var previousTimeslot = poOldElement.GetCloneNewEndTime(poEditedElement.From.Time, true);
            if (!pcolTimeslots.Remove(pcolTimeslots.Where(id => id.Id == poOldElement.Id).FirstOrDefault()))
            {
                return new cResult(false, MylifeTranslation.Err_ErrorDuringTimeslotCreation, pcolTimeslots);
            }
            // The edited slot takes the old slot's place; together with the clone the day stays
            // covered with no gap.
            pcolTimeslots.Add(poEditedElement);
            pcolTimeslots.Add(previousTimeslot);

            return new cResult(true, pcolTimeslots.OrderBy(x => x.From.TimeForValidation).ToList());
        }

        /// <summary>
        /// Edits the time slot end time.
        /// </summary>
        /// <returns>The time slot start time later.</returns>
        /// <param name="poOldElement">Po old element.</param>
        /// <param name="poEditedElement">Po edited element.</param>
        public cResult EditTimeSlotEndTimeSooner(List<iTimeslotValidateable> pcolTimeslots, iTimeslotValidateable poOldElement, iTimeslotValidateable poEditedElement)
        {
            if (pcolTimeslots.Count > 7)
            {
                return new cResult(false, MylifeTranslation.Err_TooManyTimeslots, pcolTimeslots);
            }

            // Clone that keeps the old end and starts at the edited end: old 08:00–12:00 edited to
            // 08:00–11:00 gives the edited slot plus 11:00–12:00.
            var newInvervalAfter = poOldElement.GetCloneNewStartTime(poEditedElement.To.Time, true);
            if (!pcolTimeslots.Remove(pcolTimeslots.Where(id => id.Id == poOldElement.Id).FirstOrDefault()))
            {
                return new cResult(false, MylifeTranslation.Err_ErrorDuringTimeslotCreation, pcolTimeslots);
            }
            pcolTimeslots.Add(poEditedElement);
            pcolTimeslots.Add(newInvervalAfter);

            return new cResult(true, pcolTimeslots.OrderBy(x => x.From.TimeForValidation).ToList());
        }

        /// <summary>
        /// Edits the start time of one, and the endtimeff another segment at th same time.
        /// </summary>
        /// <returns>The time slot start time later and endtime sooner.</returns>
        /// <param name="pcolTimeslots">Pcol timeslots.</param>
        /// <param name="poOldElement">The lefthandside timeslot.</param>
        /// <param name="poEditedElement">Passes from Edited seguemnt.</param>
        public cResult EditTimeSlotStartTimeLaterAndEndtimeSooner(List<iTimeslotValidateable> pcolTimeslots, iTimeslotValidateable poOldElement, iTimeslotValidateable poEditedElement)
        {
            // One slot becomes three here, but only the count before the edit is checked.
            if (pcolTimeslots.Count > 7)
            {
                return new cResult(false, MylifeTranslation.Err_TooManyTimeslots, pcolTimeslots);
            }
            // Both clones come from the old slot: old 08:00–18:00 edited to 10:00–16:00 gives
            // 08:00–10:00, the edited 10:00–16:00, and 16:00–18:00.
            var previousTimeslot = poOldElement.GetCloneNewEndTime(poEditedElement.From.Time, true);

            var newInvervalAfter = poOldElement.GetCloneNewStartTime(poEditedElement.To.Time, true);

            // Remove left most from collection.
            if (!pcolTimeslots.Remove(pcolTimeslots.Where(id => id.Id == poOldElement.Id).FirstOrDefault()))
            {
                return new cResult(false, MylifeTranslation.Err_ErrorDuringTimeslotCreation, pcolTimeslots);
            }

            // Add edited and both outgheld segments
            pcolTimeslots.Add(poEditedElement);
            pcolTimeslots.Add(newInvervalAfter);
            pcolTimeslots.Add(previousTimeslot);

            // Returns the list itself in insertion order, not a sorted copy as the other methods
            // do.
            return new cResult(true, pcolTimeslots);
        }

        /// <summary>
        /// Edits the time slot start time.
        /// </summary>
        /// <returns>The time slot start time later.</returns>
        /// <param name="poOldElement">Po old element.</param>
        /// <param name="poEditedElement">Po edited element.</param>
        public cResult EditTimeSlotStartTimeSooner(List<iTimeslotValidateable> pcolTimeslots, iTimeslotValidateable poOldElement, iTimeslotValidateable poEditedElement)
        {
            if (pcolTimeslots.Count > 7)
            {
                return new cResult(false, MylifeTranslation.Err_TooManyTimeslots, pcolTimeslots);
            }
            // The old slot is removed first, so AddTimeSlotToCollection sees only the neighbours
            // the earlier start now overlaps and trims or replaces them.
            if (!pcolTimeslots.Remove(pcolTimeslots.Where(id => id.Id == poOldElement.Id).FirstOrDefault()))
            {
                return new cResult(false, MylifeTranslation.Err_ErrorDuringTimeslotCreation, pcolTimeslots);
            }

            // If removing the old slot emptied the list, this goes to AddFirstSegment and the
            // edited slot is padded to the whole day.
            return AddTimeSlotToCollection(pcolTimeslots, poEditedElement);
        }

        /// <summary>
        /// Edits the time slot start time.
        /// </summary>
        /// <returns>The time slot start time later.</returns>
        /// <param name="pcolTimeslots">Pcol timeslots.</param>
        /// <param name="poOldElement">Po old element.</param>
        /// <param name="poEditedElement">Po edited element.</param>
        public cResult EditTimeSlotEndtimeLater(List<iTimeslotValidateable> pcolTimeslots, iTimeslotValidateable poOldElement, iTimeslotValidateable poEditedElement)
        {
            if (pcolTimeslots.Count > 7)
            {
                return new cResult(false, MylifeTranslation.Err_TooManyTimeslots, pcolTimeslots);
            }

            if (!pcolTimeslots.Remove(pcolTimeslots.Where(id => id.Id == poOldElement.Id).FirstOrDefault()))
            {
                return new cResult(false, MylifeTranslation.Err_ErrorDuringTimeslotCreation, pcolTimeslots);
            }

            // Same approach as for an earlier start: the later end overlaps the next slots, and
            // the add handlers trim or remove them.
            return AddTimeSlotToCollection(pcolTimeslots, poEditedElement);
        }

        /// <summary>
        /// Sorts into a new list, so every path below changes that copy rather than the caller's
        /// list object; the slot objects are shared.
        /// </summary>
        public cResult EditSegment(List<iTimeslotValidateable> pcolTimeslots, iTimeslotValidateable poOldElement, iTimeslotValidateable poEditedTimeslot)
        {
            var colSorted = pcolTimeslots.OrderBy(x => x.From.TimeForValidation).ToList();
            foreach (var slot in colSorted)
            {
                // An existing slot with exactly the edited range only needs its value changed,
                // whatever the old element was.
                if (slot.ComparedObjectIsOverlapping(poEditedTimeslot) == TimeSlotOverlapping.equals)
                {
                    return AddSegmentEquals(colSorted, poEditedTimeslot, slot);
                }
            }

            // Start moved later with the same end: the freed front part is filled by a clone of
            // the old slot.
            if ((poEditedTimeslot.From.TimeForValidation > poOldElement.From.TimeForValidation) && (poOldElement.To.TimeForValidation == poEditedTimeslot.To.TimeForValidation))
            {
                return this.EditTimeSlotStartTimeLater(colSorted, poOldElement, poEditedTimeslot);
            }
            else if ((poEditedTimeslot.From.TimeForValidation == poOldElement.From.TimeForValidation) && (poEditedTimeslot.To.TimeForValidation < poOldElement.To.TimeForValidation))
            {
                // Same start, earlier end: the freed tail is filled by a clone of the old slot.
                return EditTimeSlotEndTimeSooner(colSorted, poOldElement, poEditedTimeslot);
            }
            else if ((poEditedTimeslot.From.TimeForValidation == poOldElement.From.TimeForValidation) && (poEditedTimeslot.To.TimeForValidation > poOldElement.To.TimeForValidation))
            {
                // Same start, later end: the edited slot grows into its next neighbours.
                return EditTimeSlotEndtimeLater(colSorted, poOldElement, poEditedTimeslot);
            }
            else
            {
                // Any other change, such as an earlier start or both ends moved, goes through the
                // general add path. The old slot stays in the list there, and the overlap handlers
                // resolve it.
                return AddTimeSlotToCollection(colSorted, poEditedTimeslot);
            }
        }

        /// <summary>
        /// Removes the time slot.
        /// </summary>
        /// <param name="pcolTimeSlots">Pcol time slots.</param>
        /// <param name="poRemovedTimeSlot">Po removed time slot.</param>
        public cResult RemoveTimeSlot(List<iTimeslotValidateable> pcolTimeSlots, iTimeslotValidateable poRemovedTimeSlot)
        {
            // A slot whose start and end both read 0 spans the whole day, and a list of one or no
            // slots has nothing to fill the gap, so both are refused.
            if (((poRemovedTimeSlot.From.TimeForValidation == 0) && (poRemovedTimeSlot.To.TimeForValidation == 0)) || pcolTimeSlots.Count <= 1)
            {
                return new cResult(false, MylifeTranslation.Err_LastTimeslotCanNotBeDeleted, pcolTimeSlots);
            }

            // The slot is found by Id, so poRemovedTimeSlot may be a different object from the one
            // stored in the list.
            if (!pcolTimeSlots.Remove(pcolTimeSlots.Where(x => x.Id == poRemovedTimeSlot.Id).FirstOrDefault()))
            {
                return new cResult(false, MylifeTranslation.Err_ErrorDuringTimeslotCreation, pcolTimeSlots);
            }

            // Removing the first slot of the day leaves the day's start uncovered; the new
            // earliest slot is stretched back to midnight.
            if (poRemovedTimeSlot.From.TimeForValidation == 0)
            {
                // Found by lowest start after the removal, so it is the slot that followed the
                // removed one.
                var first = pcolTimeSlots.OrderBy(x => x.From.TimeForValidation).FirstOrDefault();
                if (!pcolTimeSlots.Remove(first))
                {
                    return new cResult(false, MylifeTranslation.Err_ErrorDuringTimeslotCreation, pcolTimeSlots);
                }
                // GetCloneNewStartTime returns a new object, so the old one must be removed and
                // the clone added; changing the found slot would not be enough.
                first = first.GetCloneNewStartTime(new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day, 0, 0, 0), false);
                pcolTimeSlots.Add(first);

                return new cResult(true, pcolTimeSlots.OrderBy(x => x.From.TimeForValidation).ToList());
            }
            else if (poRemovedTimeSlot.To.TimeForValidation == 2359)
            {
                // Mirrors the start case: the slot with the latest end after the removal is
                // stretched to midnight.
                var last = pcolTimeSlots.OrderByDescending(x => x.To.TimeForValidation).FirstOrDefault();
                if (!pcolTimeSlots.Remove(last))
                {
                    return new cResult(false, MylifeTranslation.Err_ErrorDuringTimeslotCreation, pcolTimeSlots);
                }
                last = last.GetCloneNewEndTime(new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day, 0, 0, 0), false);
                pcolTimeSlots.Add(last);

                return new cResult(true, pcolTimeSlots.OrderBy(x => x.From.TimeForValidation).ToList());
            }

            // Hour and minute shifts for the older neighbour's end (first pair) and the newer
            // neighbour's start (second pair) when the gap is split between them.
            var halfDiffHours = 0;
            var secondHalfHours = 0;
            var halfDiffMinutes = 0;
            var secondHalfMinute = 0;

            var havelag = false;
            var removenext = false;

            // check wether following is possible or the timeslots are so close that there is no place in between anymore

            var olderSegment = pcolTimeSlots.Where(x => x.To.TimeForValidation <= poRemovedTimeSlot.From.TimeForValidation).LastOrDefault();
            // Relies on the list being in ascending start order: then the last slot ending at or
            // before the removed start, and the first starting at or after its end, are the direct
            // neighbours.
            var newerSegment = pcolTimeSlots.Where(x => x.From.TimeForValidation >= poRemovedTimeSlot.To.TimeForValidation).FirstOrDefault();
            // Neighbours with the same value become one slot that covers the gap: 08:00–10:00 and
            // 11:00–14:00 around a removed 10:00–11:00 become 08:00–14:00.
            if (olderSegment.Value == newerSegment.Value)
            {
                var merge = olderSegment.GetCloneNewEndTime(newerSegment.To.Time, true);
                pcolTimeSlots.Remove(newerSegment);
                pcolTimeSlots.Remove(olderSegment);
                pcolTimeSlots.Add(merge);
                return new cResult(true, pcolTimeSlots.OrderBy(x => x.From.TimeForValidation).ToList());
            }

            // The gap between the neighbours, which is the removed slot's length when the slots
            // touch; only its Hours and Minutes parts are used below.
            var halfDiff = newerSegment.From.Time.Subtract(olderSegment.To.Time);

            // A gap under an hour is not split: the older neighbour takes all of it and the newer
            // one is left alone.
            if ((halfDiff.Hours == 0) && (halfDiff.Minutes > 0))
            {
                havelag = true;
                removenext = true;
            }

            // The older neighbour is removed in both cases; the newer one only when the gap is
            // split, because only then are both changed and re-added.
            var success = pcolTimeSlots.Remove(olderSegment);
            if (!havelag)
            {
                removenext = pcolTimeSlots.Remove(newerSegment);
            }

            if (!success || !removenext)
            {
                return new cResult(false, MylifeTranslation.Err_ErrorDuringTimeslotCreation, pcolTimeSlots);
            }

            // Gap under an hour: a removed 09:00–09:45 between 08:00–09:00 and 09:45–11:00 makes
            // the older slot 08:00–09:45.
            if (havelag)
            {
                olderSegment = olderSegment.GetCloneNewEndTime(poRemovedTimeSlot.To.Time, false);
                pcolTimeSlots.Add(olderSegment);
                return new cResult(true, pcolTimeSlots.OrderBy(x => x.From.TimeForValidation).ToList());
            }

            // Whole hours are split evenly. An odd count puts the half hour on both sides: a 3h
            // gap from 09:00 to 12:00 gives 10:30 to both.
            if (halfDiff.Hours > 0 && halfDiff.Minutes == 0)
            {
                if (halfDiff.Hours % 2 > 0)
                {
                    halfDiffHours = (halfDiff.Hours - 1) / 2;
                    secondHalfHours = -1 * halfDiffHours;
                    halfDiffMinutes = 30;
                    secondHalfMinute = -1 * halfDiffMinutes;
                }
                else
                {
                    // Even whole hours: a 4h gap from 09:00 to 13:00 moves the older end to 11:00
                    // and the newer start to 11:00.
                    halfDiffHours = halfDiff.Hours / 2;
                    secondHalfHours = -1 * halfDiffHours;
                }
            }
            else if (halfDiff.Hours > 0 && halfDiff.Minutes > 0)
            {
                // Hours plus minutes: for a 3h30 gap from 09:00 to 12:30, the older end gains 2h
                // to 11:00 and the newer start loses 1h30 to 11:00.
                if (halfDiff.Hours % 2 > 0)
                {
                    halfDiffHours = (halfDiff.Hours + 1) / 2;
                    secondHalfHours = -1 * (halfDiff.Hours - 1) / 2;
                    halfDiffMinutes = 0;
                    secondHalfMinute = -30;
                }
                else
                {
                    // Even hours plus minutes: for a 2h30 gap from 09:00 to 11:30, the older end
                    // gains 1h30 to 10:30 and the newer start loses 1h to 10:30.
                    halfDiffHours = halfDiff.Hours / 2;
                    secondHalfHours = -halfDiffHours;
                    halfDiffMinutes = 30;
                    secondHalfMinute = 0;
                }
            }
            else
            {
                // Reached when the gap has no whole hours and no minutes, such as an empty or
                // negative span.
                throw new Exception("Deleted item had a timespan of 0");
            }

            // The neighbours are changed in place rather than cloned; both were taken out above,
            // so adding them back gives each a single entry.
            olderSegment.To.Time = olderSegment.To.Time.AddHours(halfDiffHours).AddMinutes(halfDiffMinutes);
            newerSegment.From.Time = newerSegment.From.Time.AddHours(secondHalfHours).AddMinutes(secondHalfMinute);
            pcolTimeSlots.Add(olderSegment);
            pcolTimeSlots.Add(newerSegment);
            return new cResult(true, pcolTimeSlots.OrderBy(x => x.From.TimeForValidation).ToList());
        }
    }
}

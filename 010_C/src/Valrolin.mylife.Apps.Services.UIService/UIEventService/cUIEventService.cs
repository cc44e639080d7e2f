using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.Storage.Services;

namespace Valrolin.mylife.Apps.Services.UIService.UIEventService
{
    /// <summary>
    /// Service for managing Events in the database.
    /// </summary>
    public partial class cUIEventService : iUIEventService
    {
        /// <summary>
        /// Injected services are only stored here; every method builds its own repository from
        /// moStorageService, so no repository state carries over between calls.
        /// </summary>
        private iStorageService moStorageService;
        private iUIOnlineAccountService moUISyncService;
        private iUISettingsService moUISettingsService;
        private iUIPatientService moUIPatientService;
        private iTransactionService moTransactionService;

        /// <summary>
        /// C'tor
        /// </summary>
        public cUIEventService(iStorageService poStorageService, iUIOnlineAccountService poUISyncService, iUISettingsService poUISettingsService, iUIPatientService poUIPatientService, iTransactionService poTransactionService)
        {
            this.moStorageService = poStorageService;
            this.moUISyncService = poUISyncService;
            this.moUISettingsService = poUISettingsService;
            this.moUIPatientService = poUIPatientService;
            this.moTransactionService = poTransactionService;
        }

        private async Task EnterEventDataTask(Guid poPatientId, DateTime poDateTimeLocal, decimal? pdBloodGlucose, decimal? pdCarboHydrates, decimal? pdBasal, decimal? pdBolus, int? piExerciseMinutes, string ptNotes, IEnumerable<eMarker> poMarkers, bool pbInfusionSetChange)
        {
            cEventRepository loEventService = new cEventRepository(this.moStorageService);
            // The markers are enumerated once and the same list is shared by every event built
            // below. A null poMarkers throws here, before any insert.
            List<eMarker> loCustomerMarkers = poMarkers.ToList();

            // Each supplied value becomes a separate event with the same patient, time, markers
            // and notes. If every value is null and pbInfusionSetChange is false, nothing is
            // inserted.
            if (pbInfusionSetChange)
            {
                var loEvent = new cEventText("", poPatientId, poDateTimeLocal, true, (int)eEvents.InfusionSetChange, loCustomerMarkers, ptNotes);
                await loEventService.Insert(loEvent.ToORM());
            }

            if (pdBloodGlucose != null)
            {
                var loEvent = new cEventBloodGlucose(pdBloodGlucose.Value, cEventBloodGlucose.eBGValueType.REGULAR, poPatientId, poDateTimeLocal, true, (int)eEvents.BloodGlucoseManual, loCustomerMarkers, ptNotes);
                await loEventService.Insert(loEvent.ToORM());
            }

            if (pdCarboHydrates != null)
            {
                var loEvent = new cEventDecimal(pdCarboHydrates.Value, poPatientId, poDateTimeLocal, true, (int)eEvents.CarboHydrate, loCustomerMarkers, ptNotes);
                await loEventService.Insert(loEvent.ToORM());
            }

            if (pdBasal != null)
            {
                var loEvent = new cEventDecimal(pdBasal.Value, poPatientId, poDateTimeLocal, true, (int)eEvents.ManualSubstituteBasal, loCustomerMarkers, ptNotes);
                await loEventService.Insert(loEvent.ToORM());
            }

            if (pdBolus != null)
            {
                // A bolus entered in the UI is stored as JSON with BolusType Unknown and
                // Calculated false, because no calculator produced it.
                var loEvent = new cEventJSONCodec<cBolus>(new cBolus { AmountOfImmediateBolusInU = pdBolus.Value, BolusType = eBolusType.Unknown, Calculated = false }, poPatientId, poDateTimeLocal, true, (int)eEvents.BolusByPen, loCustomerMarkers, ptNotes);
                await loEventService.Insert(loEvent.ToORM());
            }

            if (piExerciseMinutes != null)
            {
                // Exercise minutes are stored through the decimal event type; the int widens to
                // decimal without loss.
                var loEvent = new cEventDecimal(piExerciseMinutes.Value, poPatientId, poDateTimeLocal, true, (int)eEvents.ExerciseMinutes, loCustomerMarkers, ptNotes);
                await loEventService.Insert(loEvent.ToORM());
            }
        }

        /// <summary>
        /// Enters the data from the ui into the database.
        /// </summary>
        public async Task EnterEventData(Guid poPatientId, DateTime poDateTimeLocal, decimal? pdBloodGlucose, decimal? pdCarboHydrates, decimal? pdBasal,
                                              decimal? pdBolus, int? piExerciseMinutes, string ptNotes, IEnumerable<eMarker> poMarkers, bool pbInfusionSetChange)
        {
            // The lambda defers the inserts, so they run only when DoTransactionAsync invokes
            // them, inside that single transaction call.
            Func<Task> loTask = () => EnterEventDataTask(poPatientId, poDateTimeLocal, pdBloodGlucose, pdCarboHydrates, pdBasal, pdBolus, piExerciseMinutes, ptNotes, poMarkers, pbInfusionSetChange);

            await moTransactionService.DoTransactionAsync(this.moStorageService.GetAsyncConnectionHealthAsync(), loTask);
        }

        /// <summary>
        /// Gets the last inserted event for every interesting event type
        /// </summary>
        public async Task<cLastValues> GetLastEventValues(Guid poPatientId)
        {
            cLastValuesService loService = new cLastValuesService(this.moStorageService, this.moUISyncService, this.moUISettingsService, this.moUIPatientService);
            return await loService.GetLastEventValues(poPatientId);
        }

        private async Task<IEnumerable<T>> GetEventsByInterval<T>(DateTime pdtFrom, DateTime pdtTo, Guid poPatientId, EventFactory<T> poEventFactory, params Expression<Func<cEvent, bool>>[] poWhereList)
        {
            cEventRepository loEventRepo = new cEventRepository(this.moStorageService);
            List<cEvent> loEventsOrm = await loEventRepo.GetByInterval(pdtFrom, pdtTo, poPatientId, poWhereList);
            IEnumerable<aEvent> loEvents = loEventsOrm.Select(loEvent => loEvent.ToEntity());
            return await this.ConvertEvents(loEvents, poPatientId, poEventFactory);
        }

        private async Task<IEnumerable<T>> GetEventsByInterval<T>(DateTime pdtFrom, DateTime pdtTo, Guid poPatientId, EventFactory<T> poEventFactory, bool pbAscending, int[] paEventTypeIds)
        {
            IEnumerable<T> loEvents = await this.GetEventsByInterval(pdtFrom, pdtTo, poPatientId, poEventFactory, loE => paEventTypeIds.Contains(loE.EventTypeId));
            // Reverse flips whatever order GetByInterval returns. The day and BG statistics pass
            // true; the report and insulin statistics pass false.
            return pbAscending ? loEvents.Reverse() : loEvents;
        }

        /// <summary>
        /// Converts the provided events with the given factory for the specified patient.
        /// </summary>
        public async Task<IEnumerable<T>> ConvertEvents<T>(IEnumerable<aEvent> poEvents, Guid poPatientId, EventFactory<T> poEventFactory)
        {
            Dictionary<int, cEventType> loEventTypesDic = new Dictionary<int, cEventType>();
            cPatientProfile loPatientProfile = null;
            // The profile is read once for the whole batch. If it is missing, every factory call
            // receives a null profile.
            cRepository<cPatientProfile, Guid>.cTryResult<cPatientProfile> loTryResultPatProf = await new cPatientProfileRepository(this.moStorageService).TryGetByIDUnique(poPatientId);

            if(loTryResultPatProf.Success)
            {
                loPatientProfile = loTryResultPatProf.Result;
            }

            List<T> loRetVal = new List<T>();
            foreach (var loEvent in poEvents)
            {
                int liEventTypeId = loEvent.EventTypeId;
                cEventType loEventType;
                // Only user-defined type ids are looked up. Built-in types always reach the
                // factory with a null event type.
                if (liEventTypeId >= (int)eEvents.FirstUserDefinedEventTypeId)
                {
                    // Found types are cached for this call only. A failed lookup is not cached, so
                    // each later event with the same id queries again.
                    if (!loEventTypesDic.TryGetValue(liEventTypeId, out loEventType))
                    {
                        var loEventTypeTryResultOrm = await new cEventTypeRepository(this.moStorageService).TryGetByIDUnique(liEventTypeId);
                        if (loEventTypeTryResultOrm.Success)
                        {
                            loEventTypesDic.Add(liEventTypeId, loEventTypeTryResultOrm.Result);
                            loEventType = loEventTypeTryResultOrm.Result;
                        }
                        else
                        {
                            loEventType = null;
                        }
                    }
                }
                else
                {
                    loEventType = null;
                }
                loRetVal.Add(poEventFactory(loEvent, loEvent.BGValueType, loEventType, loPatientProfile));
            }

            return loRetVal;
        }

        private Expression<Func<cEvent, bool>> GetConditionForLogBook()
        {
            // Value is a string column, so the enum number is turned into its decimal text; a
            // value of 7 would match only "7".
            var ltDeliveryStatusChanged = ((int)cEvent.eTerminalType.DeliveryStatusChange).ToString();
            // BasalRate and TBR rows are dropped only when Value equals the delivery-status-change
            // terminal type as a string. Other rows of those types stay. User-defined types and
            // running events are always excluded.
            Expression<Func<cEvent, bool>> loWhereConditionForLogBook = loE => 
                   loE.EventTypeId != (int)eEvents.BolusByCarboCalculation 
                && loE.EventTypeId != (int)eEvents.SGlucBGR 
                && loE.EventTypeId != (int)eEvents.IobAtBolusTime 
                && (loE.EventTypeId != (int)eEvents.BasalRate
                    && loE.EventTypeId != (int)eEvents.TBR
                    || loE.Value != ltDeliveryStatusChanged)
                && loE.EventTypeId < (int)eEvents.FirstUserDefinedEventTypeId
                && !loE.IsRunning
            ; return loWhereConditionForLogBook;
        }

        /// <summary>
        /// Returns a list of all events within a specified datetime range (ordered ascending) for the specified patient to be 
        /// displayed in the LogBook.
        /// </summary>
        public async Task<IEnumerable<T>> GetEventsForLogbook<T>(DateTime pdtFrom, DateTime pdtTo, Guid poPatientId, EventFactory<T> poEventFactory)
        {
            var loConditionForLogBook = GetConditionForLogBook();
            return await this.GetEventsByInterval<T>(pdtFrom, pdtTo, poPatientId, poEventFactory, loConditionForLogBook);
        }

        /// <summary>
        /// Filters the provided events to return only the ones apt for the LogBook.
        /// </summary>
        public IEnumerable<aEvent> FilterEventsForLogbook(IEnumerable<aEvent> poEvents)
        {
            // The same expression the repository uses is compiled here and applied in memory, so
            // both paths filter identically. The result is lazy: each enumeration converts every
            // event to ORM again.
            var loCondition = GetConditionForLogBook().Compile();

            var loRetVal = poEvents.Where(loEvent => loCondition(loEvent.ToORM()));
            return loRetVal;
        }

        /// <summary>
        /// Returns the Date of the newest logbook-event in local time.
        /// Returns null if there are no events or if the provided DateTime is not valid.
        /// </summary>
        /// <param name="poPatientId"></param>
        /// Only events of this patient are queried
        /// <param name="pdtMax"></param>
        /// if this datetime is provided then only events older than this will be returned
        /// <returns></returns>
        public async Task<DateTime?> GetDateOfNewestLogbookEventOlderThan(Guid poPatientId, DateTime pdtMax)
        {
            DateTime ldtMaxUTC;
            // Any exception from the UTC conversion makes the method return null instead of
            // propagating.
            try
            {
                ldtMaxUTC = pdtMax.ToUniversalTime();
            }
            catch
            {
                return null;
            }
            var loEventRepo = new cEventRepository(this.moStorageService);
            var loWhereList = new Expression<Func<cEvent, bool>>[]
            {
                loE => loE.PatientId == poPatientId && loE.EventDateTimeUTC < ldtMaxUTC,
                GetConditionForLogBook()
            };
            // At most one row is requested; the loop returns the first one, or null when nothing
            // matched.
            var loEventOrList = await loEventRepo.Get(loWhereList, loE => loE.EventDateTimeUTC, true, 1);
            foreach (var loE in loEventOrList)
            {
                var ldt = loE.EventDateTimeUTC.ToLocalTime();
                return ldt;
            }
            return null;
        }

        /// <summary>
        /// Returns a list of all events within a specified datetime range (ordered descending) for the specified patient to be 
        /// displayed in the PDF-Report.
        /// </summary>
        public async Task<IEnumerable<T>> GetEventsForReport<T>(DateTime pdtFrom, DateTime pdtTo, Guid poPatientId, EventFactory<T> poEventFactory)
        {
            var loResult =  await this.GetEventsByInterval<T>(pdtFrom, pdtTo, poPatientId, poEventFactory, false, cCommon.PDF_EXPORT_REPORT_EVENTTYPE_IDS);
            return loResult;
        }

        /// <summary>
        /// Returns a list of all events within a specified datetime range (ordered ascending) for the specified patient to be 
        /// displayed in the report day-view.
        /// </summary>
        public async Task<IEnumerable<T>> GetEventsForDayStatistic<T>(DateTime pdtFrom, DateTime pdtTo, Guid poPatientId, EventFactory<T> poEventFactory)
        {
            int[] liEventsType = new int[] {(int)eEvents.BloodGlucose, (int)eEvents.BloodGlucoseManual };
            var loResult = await this.GetEventsByInterval<T>(pdtFrom, pdtTo, poPatientId, poEventFactory, true, liEventsType);
            return loResult;
        }

        /// <summary>
        /// Returns a list of blood glucose values within a specified datetimerange (ordered ascending) for the specified patient to be 
        /// displayed in the report statistic-view.
        /// </summary>
        public async Task<IEnumerable<decimal?>> GetEventsForBGStatistic(DateTime pdtFrom, DateTime pdtTo, Guid poPatientId)
        {
            int[] liEventsType = new int[] {(int)eEvents.BloodGlucose, (int)eEvents.BloodGlucoseManual};
            var loResult = await this.GetEventsByInterval<decimal?>(pdtFrom, pdtTo, poPatientId, this.BloodGlucoseDecimalFactory, true, liEventsType);
            return loResult;
        }

        /// <summary>
        /// Returns a list of the events relevant for the insulin statistic from a DateTime to a DateTime.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pdtFrom"></param>
        /// <param name="pdtTo"></param>
        /// <param name="poPatientId"></param>
        /// <param name="poEventFactory"></param>
        /// <returns></returns>
        public async Task<IEnumerable<T>> GetEventsForInsulinStatistic<T>(DateTime pdtFrom, DateTime pdtTo, Guid poPatientId, EventFactory<T> poEventFactory)
        {
            int[] liEventsType = new int[] {(int)eEvents.ManualSubstituteBasal, (int)eEvents.BolusByCarboCalculation,
                                             (int)eEvents.BolusByPen, (int)eEvents.DeliverySuspension,
                                             (int)eEvents.BolusActive, (int)eEvents.CarboHydrate,
                                             (int)eEvents.TBR, (int)eEvents.PumpSwitchOffOn};
            var loResult = await this.GetEventsByInterval<T>(pdtFrom, pdtTo, poPatientId, poEventFactory, false, liEventsType);
            return loResult;
        }

        private decimal? BloodGlucoseDecimalFactory(aEvent poEvent, cEventBloodGlucose.eBGValueType piBGValueType, cEventType poEventType, cPatientProfile poPatientProfile)
        {
            try
            {
                if (poEvent.EventTypeId == (int)eEvents.BloodGlucose ||
                    poEvent.EventTypeId == (int)eEvents.BloodGlucoseManual)
                {
                    // Events of other types, and values that fail to parse, yield null. The
                    // failure is logged, so the result can hold nulls.
                    return cDecimalStringInvariantConverter.ToDecimal(poEvent.ValueText);
                }
            }
            catch (Exception e)
            {
                cLogger.LogError(this, e.Message);
            }
            
            return null;
        }

        /// <summary>
        /// Adds the event to the database and returns its id.
        /// </summary>
        public async Task<Guid> AddEvent(aEvent poEvent)
        {
            await new cEventRepository(this.moStorageService).Insert(poEvent.ToORM());
            // The returned id is the one already on the entity; the insert does not assign it.
            return poEvent.EventId;
        }
        /// <summary>
        /// Deletes an event
        /// </summary>
        /// <param name="poEvent"></param>
        /// <returns>
        /// true if event was deleted. false of not (e.g. not found in db).
        /// </returns>
        public Task<bool> DeleteEvent(aEvent poEvent)
        {
            return DeleteEvent(poEvent.EventId);
        }
        /// <summary>
        /// Deletes an event
        /// </summary>
        /// <param name="poEventId"></param>
        /// <returns>
        /// true if event was deleted. false of not (e.g. not found in db).
        /// </returns>
        public async Task<bool> DeleteEvent(Guid poEventId)
        {
            var leEvtRepo = new cEventRepository(this.moStorageService);
            var loEventTryResult = await leEvtRepo.TryGetByIDUnique(poEventId);
            if (loEventTryResult.Success)
            {
                var loEvent = loEventTryResult.Result;
                // This is a soft delete: the row stays, flagged Deleted with a fresh UTC edit
                // stamp. ToEventDto copies both fields, so the deletion reaches the cloud DTO. An
                // unknown id returns false and changes nothing.
                loEvent.Deleted = true;
                loEvent.LastEditTimeStampUTC = DateTime.UtcNow;
                await leEvtRepo.Update(loEvent);
                return true;
            }
            return false;
        }
    }
}

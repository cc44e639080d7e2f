using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.Services.UIService
{
    /// <summary>
    /// Maps one stored event to the UI's own type T. The blood glucose value type, the event type
    /// and the patient profile are passed in alongside the event, so the factory does not have to
    /// look them up itself. ConvertEvents and every GetEventsFor* range query that takes a factory
    /// use this same delegate, so one mapping can serve the logbook, report and statistics views.
    /// </summary>
    public delegate T EventFactory<T>(aEvent poEvent, cEventBloodGlucose.eBGValueType peBGValueType, cEventType poEventType, cPatientProfile poPatientProfile);

    /// <summary>
    /// Event reads and writes for the UI. EnterEventData takes every measurement as nullable, so
    /// one call may record any subset of them, and its time parameter is a local time. AddEvent
    /// overwrites an existing event instead of failing, so it also serves as the update path. The
    /// range queries are generic over the caller's entity type through EventFactory, except
    /// GetEventsForBGStatistic. FilterEventsForLogbook is synchronous and works on an already
    /// loaded sequence, so it can be reapplied to results the caller holds.
    /// </summary>
    public interface iUIEventService
    {
        /// <summary>
        /// Enters the given event data for the patient.
        /// </summary>
        /// <param name="poPatientId">actual patient</param>
        Task EnterEventData(Guid poPatientId, DateTime poDateTimeLocal, decimal? pdBloodGlucose, decimal? pdCarboHydrates, decimal? pdBasal, decimal? pdBolus, int? piExerciseMinutes, string ptNotes, IEnumerable<eMarker> poMarkers, bool pbInfusionSetChange);

        /// <summary>
        /// Get all the latest events for following event types: cEventBolus, cEventBasal, cEventBloodGlucose, 
        /// </summary>
        /// <param name="poPatientId"></param>
        /// <returns></returns>
        Task<UIEventService.cLastValues> GetLastEventValues(Guid poPatientId);

        /// <summary>
        /// Converts the list of events into a desired event type by the UI
        /// </summary>
        /// <typeparam name="T">Desired return Type of the list</typeparam>
        /// <param name="poEvents">List of events that should be converted</param>
        /// <param name="poPatientId">ID of the patient</param>
        /// <param name="poEventFactory">Factory function that should be used to create one instance out of two</param>
        /// <returns>list of converted events</returns>
        Task<IEnumerable<T>> ConvertEvents<T>(IEnumerable<aEvent> poEvents, Guid poPatientId, EventFactory<T> poEventFactory);


        /// <summary>
        /// Gets the events for logbook.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pdtFrom">The pdt from.</param>
        /// <param name="pdtTo">The pdt to.</param>
        /// <param name="poPatientId">The po patient id.</param>
        /// <param name="poEventFactory">The po event factory.</param>
        /// <returns></returns>
        Task<IEnumerable<T>> GetEventsForLogbook<T>(DateTime pdtFrom, DateTime pdtTo, Guid poPatientId, EventFactory<T> poEventFactory);

        /// <summary>
        /// Filters the events for logbook.
        /// </summary>
        /// <param name="poEvents">The po events.</param>
        /// <returns></returns>
        IEnumerable<aEvent> FilterEventsForLogbook(IEnumerable<aEvent> poEvents);

        /// <summary>
        /// Gets the date of newest logbook event older than the parameter pdtMax.
        /// Ignores cEventInfusionSetChange, cEventGarvoDorConnection.
        /// </summary>
        /// <param name="poPatientId">The patient identifier.</param>
        /// <param name="pdtMax">The date time maximum (including).</param>
        /// <returns></returns>
        Task<DateTime?> GetDateOfNewestLogbookEventOlderThan(Guid poPatientId, DateTime pdtMax);

        /// <summary>
        /// Gets the events for report.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pdtFrom">The pdt from.</param>
        /// <param name="pdtTo">The pdt to.</param>
        /// <param name="poPatientId">The po patient id.</param>
        /// <param name="poEventFactory">The po event factory.</param>
        /// <returns></returns>
        Task<IEnumerable<T>> GetEventsForReport<T>(DateTime pdtFrom, DateTime pdtTo, Guid poPatientId, EventFactory<T> poEventFactory);

        /// <summary>
        /// Get all events for the current day for the control bolus calc page.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pdtFrom"></param>
        /// <param name="pdtTo"></param>
        /// <param name="poPatientId"></param>
        /// <param name="poEventFactory"></param>
        /// <returns></returns>
        Task<IEnumerable<T>> GetEventsForDayStatistic<T>(DateTime pdtFrom, DateTime pdtTo, Guid poPatientId, EventFactory<T> poEventFactory);

        /// <summary>
        /// Unlike the other range queries, this one takes no factory and yields only blood glucose
        /// values. The elements are decimal? and may be null, so skip nulls before averaging or
        /// counting.
        /// </summary>
        Task<IEnumerable<decimal?>> GetEventsForBGStatistic(DateTime pdtFrom, DateTime pdtTo, Guid poPatientId);

        /// <summary>
        /// Get all events for the current day for the Insulin statistics.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pdtFrom"></param>
        /// <param name="pdtTo"></param>
        /// <param name="poPatientId"></param>
        /// <param name="poEventFactory"></param>
        /// <returns></returns>
        Task<IEnumerable<T>> GetEventsForInsulinStatistic<T>(DateTime pdtFrom, DateTime pdtTo, Guid poPatientId, EventFactory<T> poEventFactory);

        /// <summary>
        /// Adds an event.
        /// If the event already exists, the event is overwritten.
        /// </summary>
        /// <param name="poEvent"></param>
        /// <returns></returns>
        Task<Guid> AddEvent(aEvent poEvent);


        /// <summary>
        /// Deletes the event.
        /// </summary>
        /// <param name="poEvent">cEvent.</param>
        /// <returns></returns>
        Task<bool> DeleteEvent(aEvent poEvent);

        /// <summary>
        /// Deletes the event.
        /// </summary>
        /// <param name="poEventId">cEvent.</param>
        /// <returns></returns>
        Task<bool> DeleteEvent(Guid poEventId);
    }
}

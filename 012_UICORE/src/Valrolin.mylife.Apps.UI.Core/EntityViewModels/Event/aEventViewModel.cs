/*
 * Turns a stored event into display-ready strings and flags for the UI. Subclasses supply value,
 * unit, extra text, notes and markers through the protected hooks. InitializeAsync or InitEvent
 * calls each hook once and caches the results in the public properties, which stay null or false
 * until then. Date and time strings come from a formatting service resolved from MvvmCross.
 */
using MvvmCross.Platform;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
    public abstract class aEventViewModel : cViewModelBase
    {
        /// <summary>
        /// Colour grade for the row; the base reports Green for every event, and subclasses
        /// override EventState to grade readings.
        /// </summary>
        public enum eEventState
        {
            Red, Orange, Green
        }

        /// <summary>
        /// Set by whichever of InitializeAsync or InitEvent runs first; after that both return
        /// without calling the hooks again, so the cached values do not refresh if the event
        /// changes.
        /// </summary>
        private bool mIsInitialized;

        protected abstract bool NotesAvailable();
        protected abstract bool MarkersAvailable();
        protected abstract string GetValue();
        protected abstract string GetUnit();

        public abstract DateTime DateTime { get; }
        public abstract int EventTypeId { get; }
        public abstract string EventIconPath { get; }
        public abstract Guid EventId { get; }
        public abstract bool CanBeDeleted { get; }

        /// <summary>
        /// These default hooks describe an event with no extra text, notes or markers; subclasses
        /// override only what their event type carries.
        /// </summary>
        protected virtual bool AdditionalInformationAvailable()
        {
            return false;
        }

        protected virtual string GetAdditionalInformation()
        {
            return string.Empty;
        }

        protected virtual string GetNotes()
        {
            return string.Empty;
        }

        protected virtual List<eMarker> GetMarkers()
        {
            return new List<eMarker>();
        }

        public virtual eEventState EventState
        {
            get { return eEventState.Green; }
        }

        public string Value { get; private set; }
        public string Unit { get; private set; }
        
        public bool HasAdditionalInformation { get; private set; }
        public string AdditionalInformation { get; private set; }
        public bool HasNotes { get; private set; }
        public string Notes { get; private set; }
        public bool HasMarkers { get; private set; }
        public List<eMarker> Markers { get; private set; }

        /// <summary>
        /// Reads the cached flags, so it is false until one of the initialization methods has run.
        /// </summary>
        public virtual bool HasInfoButton
        {
            get { return HasAdditionalInformation || HasNotes || HasMarkers; }
        }

        public override async Task InitializeAsync()
        {
            if (!mIsInitialized)
            {
                Value = GetValue();
                Unit = GetUnit();

                // Each text is stored before its availability hook runs, so an override such as
                // the formatted-text one can test the cached text itself.
                AdditionalInformation = GetAdditionalInformation();
                HasAdditionalInformation = AdditionalInformationAvailable();

                Notes = GetNotes();
                HasNotes = NotesAvailable();

                Markers = GetMarkers();
                HasMarkers = MarkersAvailable();

                mIsInitialized = true;
            }
        }

        /// <summary>
        /// Does the same work as InitializeAsync without a Task; because they share the flag, the
        /// two are interchangeable and only the first call does anything.
        /// </summary>
        public void InitEvent()
        {
            if (!mIsInitialized)
            {
                Value = GetValue();
                Unit = GetUnit();

                AdditionalInformation = GetAdditionalInformation();
                HasAdditionalInformation = AdditionalInformationAvailable();

                Notes = GetNotes();
                HasNotes = NotesAvailable();

                Markers = GetMarkers();
                HasMarkers = MarkersAvailable();

                mIsInitialized = true;
            }
        }

        /// <summary>
        /// Resolved from the MvvmCross container on every access rather than stored.
        /// </summary>
        protected iFormattingService FormattingService
        {
            get { return Mvx.Resolve<iFormattingService>(); }
        }

        public string GetFormattedDate()
        {
            return FormattingService.ConvertToDeviceShortDateFormat(DateTime);
        }

        public string GetFormattedTime()
        {
            return FormattingService.ConvertToDeviceTimeFormat(DateTime);
        }
    }

}

/*
 * Generic base for event view models that reads each overridden property from a wrapped aEvent
 * entity. A subclass supplies its typed event through the constructor and inherits date, type, id,
 * deletability, notes and markers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
	public abstract class aEventViewModel<T> : aEventViewModel where T : aEvent
	{

		protected T Event { get; set; }

		protected aEventViewModel(T poEvent)
		{
			Event = poEvent;
		}

		#region Overrides of aEventViewModel

		public override DateTime DateTime { get { return Event.EventDateTimeLocal; } }

		public override int EventTypeId { get { return Event.EventTypeId; } }

		public override string EventIconPath
		{
			get
			{
				// Built from the empty Guid's text, an underscore and the type id, so every event
				// of one type shares an icon path.
				return Guid.Empty + "_" + Event.EventTypeId;
			}
		}
		public override Guid EventId { get { return Event.EventId; } }

		/// <summary>
		/// Only manually entered events may be deleted.
		/// </summary>
		public override bool CanBeDeleted { get { return Event.EventSourceIsManualEntry; } }

		protected override bool NotesAvailable()
		{
			return !string.IsNullOrWhiteSpace(Event.UserComment);
		}

		protected override string GetNotes()
		{
			return Event.UserComment;
		}

		protected override bool MarkersAvailable()
		{
			// A null or empty marker list counts as none, and GetMarkers hands out the entity's
			// own list.
			return Event.Markers != null && Event.Markers.Any();
		}

		protected override List<eMarker> GetMarkers()
		{
			return Event.Markers;
		}

		#endregion
	}
}

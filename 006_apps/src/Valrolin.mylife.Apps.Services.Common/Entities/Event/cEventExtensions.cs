/*
 * Converts events between the domain hierarchy rooted at aEvent and the storage row cEvent. ToORM
 * flattens an event, converting its local times to UTC, serializing the marker list to text, and
 * taking the value and device information through the virtual getters so subclasses can supply
 * current values. ToEntity goes the other way by wrapping the row in a private concrete subclass
 * that converts times back to local and deserializes the markers. The result is an untyped aEvent
 * that carries only ValueText, which typed events such as cEventDecimal can then parse through
 * their copy constructors.
 */
using NodaTime;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event
{
    public static class cEventExtensions
    {
        /// <summary>
        /// DateTime.ToUniversalTime returns a Utc-kind value unchanged and treats an Unspecified
        /// one as local, so the stored UTC time depends on the Kind of each source time. The blood
        /// glucose type is stored as the enum's integer, for example HIGH becomes 2.
        /// </summary>
        public static cEvent ToORM(this aEvent poEvent)
        {
            return new cEvent
            {
                EventDateTimeUTC = poEvent.EventDateTimeLocal.ToUniversalTime(),
                EventId = poEvent.EventId,
                EventSourceIsManualEntry = poEvent.EventSourceIsManualEntry,
                EventTypeId = poEvent.EventTypeId,
                InformationFromDevice = poEvent.GetInformationFromDevice(),
                LastEditTimeStampUTC = poEvent.LastEditDateTimeLocal.ToUniversalTime(),
                Marker = cMarkerConverter.SerializeMarkerList(poEvent.Markers),
                PatientId = poEvent.PatientId,
                UserComment = poEvent.UserComment,
                Value = poEvent.GetValueText(),
                BgValueType = (int)poEvent.BGValueType,
                IndexOnDevice = poEvent.IndexOnDevice,
                DeviceId = poEvent.DeviceId,
                IsRunning = poEvent.IsRunning,
                NotForIOB = poEvent.NotForIOB,
                Deleted = poEvent.Deleted
            };
        }

        /// <summary>
        /// Needs no type information from the row, because it always produces a cEventByORM.
        /// </summary>
        public static aEvent ToEntity(this cEvent poEvent)
        {
            return new cEventByORM(poEvent);
        }

        /// <summary>
        /// Exists only because aEvent is abstract. It overrides nothing, so BGValueType,
        /// GetValueText and GetInformationFromDevice keep their base behaviour.
        /// </summary>
        private class cEventByORM : aEvent
        {
            public cEventByORM(cEvent poEvent) : base(poEvent.EventId, poEvent.PatientId, poEvent.EventDateTimeUTC.ToLocalTime(), poEvent.LastEditTimeStampUTC.ToLocalTime(), poEvent.EventSourceIsManualEntry,
                poEvent.EventTypeId, poEvent.InformationFromDevice, cMarkerConverter.DeserializeMarkerList(poEvent.Marker),
                poEvent.UserComment, poEvent.Value, poEvent.Deleted, poEvent.IsRunning, poEvent.NotForIOB, poEvent.IndexOnDevice, poEvent.DeviceId)
            {
            }
        }
    }
}

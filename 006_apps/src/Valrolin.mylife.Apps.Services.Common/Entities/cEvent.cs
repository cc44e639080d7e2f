/*
 * Defines the event model: an abstract base that holds every common field, a generic layer that
 * adds a typed Value, a decimal event and a blood glucose event built on it. Each event is built
 * in one of two ways. A copy constructor takes an existing aEvent, often one read from storage,
 * and parses its ValueText into Value. A creating constructor makes a new event with a fresh id
 * and the current time as its last edit. The value is kept both as text (ValueText) and as a typed
 * Value, and storage reads the value through the overridable GetValueText.
 */
using System;
using System.Collections.Generic;
using NodaTime;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.Storage.ORM;


namespace Valrolin.mylife.Apps.Services.Common.Entities
{
    namespace Event
    {
        /// <summary>
        /// An event whose value is a decimal, kept as text in invariant format so the stored text
        /// does not depend on the current culture.
        /// </summary>
        public class cEventDecimal : aEvent<decimal>
        {
            public cEventDecimal(aEvent poEvent) : base(poEvent)
            {
                // The base constructor has already copied ValueText, so the typed Value is parsed
                // from that copied text.
                Value = cDecimalStringInvariantConverter.ToDecimal(poEvent.ValueText, 0);
            }

            /// <summary>
            /// Information from the device is set to an empty string, and ValueText is the
            /// invariant text of pdValue, so the text and the typed value agree from the start.
            /// </summary>
            public cEventDecimal(decimal pdValue, Guid poPatientId, DateTime poEventDateTime, bool pbEventSourceIsManualEntry, int piEventTypeId, List<eMarker> poMarkers = null, string ptUserComment = "") :
                base(poPatientId, poEventDateTime, pbEventSourceIsManualEntry, piEventTypeId, "", poMarkers, ptUserComment, cDecimalStringInvariantConverter.ToString(pdValue))
            {
                Value = pdValue;
            }

            /// <summary>
            /// Builds the text from the current Value rather than returning the ValueText captured
            /// at construction, so storage sees the latest value.
            /// </summary>
            public override string GetValueText()
            {
                return cDecimalStringInvariantConverter.ToString(Value);
            }
        }

        public class cEventBloodGlucose : cEventDecimal
        {
            /// <summary>
            /// Marks whether a reading is a normal number or a LOW or HIGH reading. The default for
            /// every event is REGULAR.
            /// </summary>
            public enum eBGValueType
            {
                REGULAR,
                LOW,
                HIGH
            }

            /// <summary>
            /// The reading type is passed in separately because the source event does not supply
            /// it.
            /// </summary>
            public cEventBloodGlucose(aEvent poEvent, eBGValueType peBGValueType) : base(poEvent)
            {
                BGValueType = peBGValueType;
            }

            public cEventBloodGlucose(decimal pdValue, eBGValueType peBGValueType, Guid poPatientId, DateTime poEventDateTime, bool pbEventSourceIsManualEntry, int piEventTypeId, List<eMarker> poMarkers = null, string ptUserComment = null) :
                base(pdValue, poPatientId, poEventDateTime, pbEventSourceIsManualEntry, piEventTypeId, poMarkers, ptUserComment)
            {
                BGValueType = peBGValueType;
                Value = pdValue;
            }

            /// <summary>
            /// A get-only override, so the reading type is fixed once the constructor has run.
            /// </summary>
            public override eBGValueType BGValueType { get; }
        }

        /// <summary>
        /// Holds the fields common to all events. Most setters are private, so those values change
        /// only through a constructor.
        /// </summary>
        public abstract class aEvent
        {
            /// <summary>
            /// Only the last five parameters have defaults, so a new event is not deleted, not
            /// running and counted for IOB, with no device index or device id unless the caller
            /// says otherwise.
            /// </summary>
            protected aEvent(Guid poEventId, Guid poPatientId, DateTime poEventDateTimeLocal, DateTime poLastEditDateTimeLocal, bool pbEventSourceIsManualEntry, int piEventTypeId, string ptInformationFromDevice, List<eMarker> poMarkers, string ptUserComment, string ptValueText, bool pbDeleted = false, bool pbIsRunning = false, bool pbNotForIoB = false, uint? piIndexOnDevice = null, Guid? poDeviceId = null)
            {
                EventDateTimeLocal = poEventDateTimeLocal;
                EventId = poEventId;
                EventSourceIsManualEntry = pbEventSourceIsManualEntry;
                EventTypeId = piEventTypeId;
                InformationFromDevice = ptInformationFromDevice;
                LastEditDateTimeLocal = poLastEditDateTimeLocal;
                Markers = poMarkers;
                PatientId = poPatientId;
                UserComment = ptUserComment;
                ValueText = ptValueText;
                Deleted = pbDeleted;
                IsRunning = pbIsRunning;
                NotForIOB = pbNotForIoB;
                IndexOnDevice = piIndexOnDevice;
                DeviceId = poDeviceId;
            }

            /// <summary>
            /// Copies field by field. Markers is a List, so the copy and the source share the same
            /// list object.
            /// </summary>
            protected aEvent(aEvent poEvent)
                : this(poEvent.EventId, poEvent.PatientId, poEvent.EventDateTimeLocal, poEvent.LastEditDateTimeLocal, poEvent.EventSourceIsManualEntry, poEvent.EventTypeId, poEvent.InformationFromDevice,
                       poEvent.Markers, poEvent.UserComment, poEvent.ValueText, poEvent.Deleted, poEvent.IsRunning, poEvent.NotForIOB, poEvent.IndexOnDevice, poEvent.DeviceId)
            {
            }

            public Guid EventId { get; private set; }
            /// <summary>
            /// Unlike most fields, PatientId, IsRunning, IndexOnDevice, DeviceId and NotForIOB can
            /// be set publicly after construction.
            /// </summary>
            public Guid PatientId { get; set; }
            public DateTime EventDateTimeLocal { get; private set; }
            public bool EventSourceIsManualEntry { get; private set; }
            public int EventTypeId { get; private set; }
            public string UserComment { get; private set; }
            public List<eMarker> Markers { get; private set; }
            public bool Deleted { get; private set; }
            public DateTime LastEditDateTimeLocal { get; private set; }
            /// <summary>
            /// Has a protected setter, so a subclass can replace the device text, and storage reads
            /// it through GetInformationFromDevice.
            /// </summary>
            public string InformationFromDevice { get; protected set; }
            public string ValueText { get; private set; }
            public bool IsRunning { get; set; }
            public uint? IndexOnDevice { get; set; }
            public Guid? DeviceId { get; set; }
            public bool NotForIOB { get; set; }

            public virtual string GetInformationFromDevice()
            {
                return InformationFromDevice;
            }

            public virtual string GetValueText()
            {
                return ValueText;
            }

            /// <summary>
            /// Returns REGULAR unless a subclass overrides it. In this code only cEventBloodGlucose
            /// does.
            /// </summary>
            public virtual cEventBloodGlucose.eBGValueType BGValueType => cEventBloodGlucose.eBGValueType.REGULAR;
        }

        public abstract class aEvent<TValue> : aEvent
        {
            /// <summary>
            /// The copy constructor leaves this at default(TValue), so each subclass has to fill it
            /// in, as cEventDecimal does by parsing ValueText.
            /// </summary>
            public TValue Value { get; protected set; }

            public aEvent(aEvent poEvent) : base(poEvent)
            {
            }

            /// <summary>
            /// Creates a new event: it generates a fresh EventId and sets the last edit time to
            /// DateTime.UtcNow, which has Kind Utc.
            /// </summary>
            public aEvent(Guid poPatientId, DateTime poEventDateTimeLocal, bool pbEventSourceIsManualEntry, int piEventTypeId, string ptInformationFromDevice, List<eMarker> poMarkers, string ptUserComment, string ptValueText)
                : base(Guid.NewGuid(), poPatientId, poEventDateTimeLocal, DateTime.UtcNow, pbEventSourceIsManualEntry, piEventTypeId, ptInformationFromDevice, poMarkers, ptUserComment, ptValueText)
            {
            }
        }
    }
}

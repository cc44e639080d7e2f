/*
 * Shows a blood glucose reading as a number in the user's unit, or as a HIGH or LOW label, and
 * grades it red, orange or green against the patient's target range. The grade is fixed once in
 * the constructor, while value and unit come from the initialization hooks.
 */
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.UI.Converters;
using Valrolin.mylife.Apps.UI.Core.Converters;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
    class cBloodGlucoseEventViewModel : aEventViewModel<cEventBloodGlucose>
    {
        public cBloodGlucoseEventViewModel(aEvent poEvent, cEventBloodGlucose.eBGValueType peBGValueType, cPatientProfile poPatientProfile)
            : base(new cEventBloodGlucose(poEvent, peBGValueType))
        {
            // The base constructor has already wrapped the event, so Event is available here; the
            // grade never changes afterwards.
            EventState = GetTargetType(poPatientProfile);
        }

        /// <summary>
        /// Builds a new wrapper from the given reading and keeps its value type.
        /// </summary>
        public cBloodGlucoseEventViewModel(cEventBloodGlucose poEvent, cPatientProfile poPatientProfile)
            : this(poEvent, poEvent.BGValueType, poPatientProfile)
        {
        }

        private eEventState GetTargetType(cPatientProfile poPatientProfile)
        {
            var ltEventBGType = Event.BGValueType;

            switch (ltEventBGType)
            {
                case cEventBloodGlucose.eBGValueType.HIGH:
                    return eEventState.Orange;
                case cEventBloodGlucose.eBGValueType.LOW:
                    return eEventState.Red;
                case cEventBloodGlucose.eBGValueType.REGULAR:
                default:
                    // Lifted comparisons are false when the profile is null, so a regular reading
                    // without a profile is Green. With a 70 to 180 target, 65 is Red, 200 is
                    // Orange and 120 is Green.
                    if (Event.Value < poPatientProfile?.GlucoseTargetLower)
                        return eEventState.Red;
                    if (Event.Value > poPatientProfile?.GlucoseTargetUpper)
                        return eEventState.Orange;
                    return eEventState.Green;
            }
        }

        protected override bool NotesAvailable()
        {
            // Notes appear only when the base allows them and the event type id is 2.
            return base.NotesAvailable() && Event.EventTypeId == 2;
        }

        protected override string GetValue()
        {
            switch (Event.BGValueType)
            {
                case cEventBloodGlucose.eBGValueType.HIGH:
                    return MylifeTranslation.UI_BloodGlucoseValueType_HIGH;
                case cEventBloodGlucose.eBGValueType.LOW:
                    return MylifeTranslation.UI_BloodGlucoseValueType_LOW;
                case cEventBloodGlucose.eBGValueType.REGULAR:
                    return cBGUnitValueConverter.ConvertFromMgDLToString(Event.Value, Settings.BloodGlucoseUnit, Settings.DecimalFormatProvider);
                default:
                    return string.Empty;
            }
        }

        protected override string GetUnit()
        {
            // HIGH and LOW show a label instead of a number, so no unit is paired with them.
            if (Event.BGValueType == cEventBloodGlucose.eBGValueType.REGULAR)
            {
                return cBGValueAndUnitToStringConverter.GetUnit(Settings.BloodGlucoseUnit);
            }
            return string.Empty;
        }

        public override eEventState EventState { get; }
    }
}

/*
 * Picks the view model that displays a stored event, chosen by the event's type id cast to
 * eEventType. Listed glucose, pump, bolus, priming and date or time types map to fixed view
 * models, and several types share one. Unlisted ids fall to the default branch, where the optional
 * poEventType record's ValueType picks a decimal, integer or string manual-entry view model;
 * without that record a plain text view model is used. Only the glucose branch uses peBGValueType
 * and poPatientProfile.
 */
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event;

namespace Valrolin.mylife.Apps.UI.Core.Factories
{
	public static class cEventFactory
	{
		public static aEventViewModel ToViewModel(aEvent poEvent, cEventBloodGlucose.eBGValueType peBGValueType, cEventType poEventType, cPatientProfile poPatientProfile)
		{
			// The id is cast without a range check, so an id matching no listed member still
			// reaches this switch and ends in the default branch.
			switch ((eEventType)poEvent.EventTypeId)
			{
				case eEventType.BgBeforeMeal:
				case eEventType.BgAfterMeal:
					// Before-meal and after-meal readings share one view model, and only this
					// branch passes on the value type and patient profile.
					return new cBloodGlucoseEventViewModel(poEvent, peBGValueType, poPatientProfile);

				case eEventType.PumpAlarm:
				case eEventType.PumpWarning:
				case eEventType.PumpStopOrPause:
					return new cFormattedTextEventViewModel(poEvent);

				case eEventType.InsulinBasal:
					return new cBasalInsulinEventViewModel(poEvent);

				case eEventType.CarbohydrateMeal:
					return new cCarbEventViewModel(poEvent);

				case eEventType.BasalRate:
					return new cBasalRateEventViewModel(poEvent);

				case eEventType.BasalProfileTemp:
					return new cBasalProfileTempEventViewModel(poEvent);

				case eEventType.BolusFast:
				case eEventType.BolusExtended:
				case eEventType.BolusCombiExtended:
					return new cBolusEventViewModel(poEvent);

				case eEventType.PrimingManual:
				case eEventType.PrimingAutomatic:
				case eEventType.PrimingCatheter:
					return new cPrimingEventViewModel(poEvent);

				case eEventType.DateChanged:
					return new cDateChangedEventViewModel(poEvent);

				case eEventType.TimeChanged:
					return new cTimeChangedEventViewModel(poEvent);

				case eEventType.TotalDailyInsulinDose:
					return new cTotalDailyInsulinEventViewModel(poEvent);

				case eEventType.Exercise:
					return new cExerciseEventViewModel(poEvent);

				// NONE and these informational types are sent to plain text here, so they never
				// reach the poEventType lookup below.
				case eEventType.NONE:
				case eEventType.PumpInfo:
				case eEventType.PumpSettingsChanged:
				case eEventType.AmountLow:
				case eEventType.CartridgeRemoved:
				case eEventType.BolusInfo:
					return new cTextEventViewModel(poEvent);

				default:
					if(poEventType != null)
    				{
    					switch (poEventType.ValueType)
    					{
    						case eEventValueType.DecimalTwoPlaces:
    							return new cManualDecimalEventViewModel(poEvent, poEventType);
    						case eEventValueType.Number:
    							return new cManualIntegerEventViewModel(poEvent, poEventType);
    						// Any value type other than DecimalTwoPlaces and Number gets the
    						// string view model.
    						default:
    							return new cManualStringEventViewModel(poEvent, poEventType);
    					}
    				}

					// Reached only when the id is unlisted and no event type record was given.
					return new cTextEventViewModel(poEvent);
			}
		}
	}
}

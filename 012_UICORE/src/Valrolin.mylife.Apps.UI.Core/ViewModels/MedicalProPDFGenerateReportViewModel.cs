/*
 * Turns event view models into the value types used for reports (blood glucose, basal rate, basal
 * insulin, bolus, carbs and exercise) and maps app markers to report marker types. Each converter
 * casts the event to its concrete view model, parses its string value and copies date and notes
 * across. cTrendReportViewModel takes its time frame list from the shared data service and starts
 * with the first entry selected.
 */
using System.Collections.Generic;
using System.Linq;
using IxraRel.CommonDataModel;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.UI.Converters;
using Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event;
using System;

namespace Valrolin.mylife.Apps.UI.Core.ViewModels
{

	public static class MedicalValueExtensions
	{
		public static BgValue ToBGValue(this aEventViewModel value)
		{
			var bG = (cBloodGlucoseEventViewModel)value;
			var markers = new List<MyLifeMarkerType>();
			if (bG.Markers != null && bG.Markers.Any())
			{
				// Each marker is translated through ToMarker below.
				markers = bG.Markers.Select(x => x.ToMarker().Value).ToList();
			}
			// The text value is parsed to decimal, converted from the user's configured glucose
			// unit to mg/dL, then rounded to an integer; Math.Round rounds midpoints to even, so
			// 100.5 becomes 100.
			var bgValue = new BgValue(Convert.ToInt32(Math.Round(cBGUnitValueConverter.ConvertToMgDL(cDecimalStringConverter.ToDecimal(bG.Value).Value, value.Settings.BloodGlucoseUnit))), bG.DateTime, bG.Notes, markers);
			return bgValue;
		}

		public static BasalrateValue ToBasalRateValue(this aEventViewModel value)
		{
			// Any other event type gives a value with a null amount and empty notes instead of
			// failing on the cast.
			if (value.EventTypeId == (int)eEventType.BasalRate)
			{
				var basalRate = (cBasalRateEventViewModel)value;
				// A value that does not parse as a decimal becomes an amount of 0.
				var b = new BasalrateValue(cDecimalStringConverter.ToDecimal(basalRate.Value) ?? 0, basalRate.DateTime, basalRate.Notes, basalRate.IsTemporary());
				return b;
			}
			var basal = new BasalrateValue(null, value.DateTime, "", null);
			return basal;
		}

		public static BasalValue ToBasalValue(this aEventViewModel value)
		{
			var basal = (cBasalInsulinEventViewModel)value;
			var basalValue = new BasalValue(cDecimalStringConverter.ToDecimal(basal.Value) ?? 0, basal.DateTime, basal.Notes);
			return basalValue;
		}

		public static BolusValue toBolusValue(this aEventViewModel value)
		{
			var bolus = (cBolusEventViewModel)value;
			// With no positive extended part the bolus is a single amount parsed from Value;
			// otherwise the immediate and extended amounts and the duration are kept apart.
			if (bolus.AmountExtendedBolus <= 0)
			{
				var bValue1 = new BolusValue(cDecimalStringConverter.ToDecimal(value.Value).Value, value.DateTime, value.Notes);
				return bValue1;
			}
			var bValue = new BolusValue(bolus.AmountImmediateBolus, bolus.AmountExtendedBolus, bolus.DurationInMin, bolus.DateTime, bolus.Notes);
			return bValue;
		}

		public static CarbValue ToCarbValue(this aEventViewModel value)
		{
			var carb = new CarbValue(int.Parse(value.Value), value.DateTime, value.Notes);
			return carb;
		}

		public static ExerciseDurationValue ToExerciseDurationValue(this aEventViewModel value)
		{
			var exe = new ExerciseDurationValue(int.Parse(value.Value), value.DateTime, value.Notes);
			return exe;
		}

		/// <summary>
		/// Returns null for any marker not listed in the switch.
		/// </summary>
		public static MyLifeMarkerType? ToMarker(this eMarker peMarker)
		{
			switch (peMarker)
			{
				case eMarker.MissedMeal:
					return MyLifeMarkerType.MissedMeal;
				case eMarker.PostMeal:
					return MyLifeMarkerType.PostMeal;
				case eMarker.PreBedtime:
					return MyLifeMarkerType.PreBedtime;
				case eMarker.PreMeal:
					return MyLifeMarkerType.PreMeal;
				case eMarker.Exercise:
					return MyLifeMarkerType.Exercise;
				case eMarker.MissedBolus:
					return MyLifeMarkerType.MissedBolus;
				case eMarker.Stress:
					return MyLifeMarkerType.Stress;
				case eMarker.Ketones:
					return MyLifeMarkerType.Ketones;
				case eMarker.SpecialEvent:
					return MyLifeMarkerType.SpecialEvent;
				case eMarker.Sickness:
					return MyLifeMarkerType.Sickness;
				case eMarker.Alcohol:
					return MyLifeMarkerType.Alcohol;
				case eMarker.Menstruation:
					return MyLifeMarkerType.Menstruation;
			}
			return null;
		}

	}

	public class cTrendReportViewModel : cViewModelBase
	{
		/// <summary>
		/// Read from the shared data service on every access, so it reflects the current list.
		/// </summary>
		public List<Model.cTimeFrame> TimeFrames => SharedData.ReportTimeFrameItems;

        private Model.cTimeFrame selectedTimeFrame;
		public Model.cTimeFrame SelectedTimeFrame
		{
			get { return selectedTimeFrame; }
			set
			{
				this.SetProperty(ref this.selectedTimeFrame, value);
			}
		}

		public Services.iSharedDataService SharedData { get; private set; }

		public cTrendReportViewModel(Services.iSharedDataService sharedData)
		{
			this.SharedData = sharedData;
			// The list must hold at least one time frame, or indexing it throws.
			this.selectedTimeFrame =  this.TimeFrames[0];
		}

	}
}

/*
 * Presents an insulin bolus event, with the total in units as the main value. Extended,
 * combined-extended and calculated boluses also get a multi-line detail text. The detail text is
 * built from localized format strings, using the user's number format and blood glucose unit from
 * Settings. The class also exposes the bolus duration and amounts, and it swaps in a separate icon
 * for manually entered fast boluses.
 */
using System.Globalization;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.UI.Converters;

namespace Valrolin.mylife.Apps.UI.Core.EntityViewModels.Event
{
    public class cBolusEventViewModel : aEventViewModel<cEventJSONCodec<cBolus>>
    {
        /// <summary>
        /// Appended to the base icon path, so a path p becomes p_m.
        /// </summary>
        private const string MANUAL_BOLUS_ICON_SUFFIX = "_m";

        public cBolusEventViewModel(aEvent poEvent)
            : base(new cEventJSONCodec<cBolus>(poEvent))
        {
        }

        protected override bool AdditionalInformationAvailable()
        {
            // Must agree with the sections GetAdditionalInformation builds; a plain bolus that was
            // not calculated has no detail text.
            return EventTypeId == (int) eEventType.BolusCombiExtended
                || EventTypeId == (int)eEventType.BolusExtended
                || Event.Value.Calculated;
        }

        protected override string GetAdditionalInformation()
        {
            cBolus ltBolus = Event.Value;
            NumberFormatInfo loFormatInfo = Settings.DecimalFormatProvider;
            string lsDetails = "";

            // Only the combined-extended type starts with the immediate-portion line; every line
            // ends with a newline.
            if (EventTypeId == (int)eEventType.BolusCombiExtended)
            {
                string lsImmediateBolus = ltBolus.AmountOfImmediateBolusInU.ToString("N2", loFormatInfo);
                lsDetails = string.Format(MylifeTranslation.Msg_Bolus_ImmediatePortion, lsImmediateBolus) + "\n";
            }
            if (EventTypeId == (int)eEventType.BolusCombiExtended || EventTypeId == (int)eEventType.BolusExtended)
            {
                // Splits the duration into hours and zero-padded minutes: 150 gives 2 and "30",
                // and 65 gives 1 and "05".
                int minutes = ltBolus.DurationInMin % 60;
                int hours = (ltBolus.DurationInMin - minutes) / 60;

                lsDetails += string.Format(MylifeTranslation.Msg_Bolus_ExtensionTime, hours, minutes.ToString("00")) + "\n";
                // The extended amount is passed as a raw decimal, so the format string alone
                // decides how it is rendered.
                lsDetails += string.Format(MylifeTranslation.Msg_Bolus_ExtendedValue, ltBolus.AmountOfExtendedBolusInU) + "\n";
            }
            if (ltBolus.Calculated)
            {
                string lsBGUnit = cBGUnitToStringConverter.GetUnitAsString(Settings.BloodGlucoseUnit);

                string lsCarbUnit = MylifeTranslation.UI_Unit_gCarb;
                string lsInsulinUnit = MylifeTranslation.UI_Unit_U;

                string lsFormat = MylifeTranslation.Msg_Bolus_CalculationDetails;

                // Optional inputs that were not recorded show as "---" instead of a number.
                string lsMeal = !ltBolus.SuggestedMealBolus.HasValue ? "---" :
                    ltBolus.SuggestedMealBolus.Value.ToString("N2", loFormatInfo) + " " + lsInsulinUnit;
                string lsCorrection = !ltBolus.SuggestedCorrectionBolus.HasValue ? "---" :
                    ltBolus.SuggestedCorrectionBolus.Value.ToString("N2", loFormatInfo) + " " + lsInsulinUnit;
                string lsIoB = !ltBolus.IoB.HasValue ? "---" :
                    ltBolus.IoB.Value.ToString("N2", loFormatInfo) + " " + lsInsulinUnit;
                string lsTotal = ltBolus.SuggestedTotalBolus.ToString("N2", loFormatInfo) + " " + lsInsulinUnit;

                string lsBG = !ltBolus.CalcBG.HasValue ? "---" :
                    cBGUnitValueConverter.ConvertFromMgDLToString(ltBolus.CalcBG.Value, Settings.BloodGlucoseUnit, Settings.DecimalFormatProvider) + " " + lsBGUnit;
                // Target, correction factor, total and ratio are not nullable and are always
                // formatted; glucose values are converted from mg/dL into the user's unit.
                string lsTargetBG = cBGUnitValueConverter.ConvertFromMgDLToString(ltBolus.CalcTargetBG, Settings.BloodGlucoseUnit, Settings.DecimalFormatProvider) + " " + lsBGUnit;
                string lsCorrectionFactor = cBGUnitValueConverter.ConvertFromMgDLToString(ltBolus.CalcCorrectionFactor, Settings.BloodGlucoseUnit, Settings.DecimalFormatProvider) + " " + lsBGUnit + "/" + MylifeTranslation.UI_Unit_U;

                string lsCarbs = !ltBolus.CalcCarbs.HasValue ? "---" :
                    ltBolus.CalcCarbs.Value.ToString("N0", loFormatInfo) + " " + lsCarbUnit;
                string lsICRatio = ltBolus.CalcICRatio.ToString("N0", loFormatInfo) + " " + lsCarbUnit + "/" + MylifeTranslation.UI_Unit_U;
                // Uses the same hour split as the extension time, but in decimal: 270 minutes
                // gives mins 30 and hours 4, shown as "4:30" followed by the hour unit.
                decimal mins = ltBolus.CalcDurationInsulinActivity % 60;
                decimal hours = ((ltBolus.CalcDurationInsulinActivity - mins) / 60);
                string lsDIA = hours + ":" + mins.ToString("00") + " " + MylifeTranslation.UI_UnitHour;


                // The IoB text is passed at both argument positions 2 and 9, so the format string
                // may refer to either.
                lsDetails += string.Format(lsFormat, lsMeal, lsCorrection, lsIoB, lsTotal, lsBG, lsTargetBG,
                        lsCorrectionFactor, lsCarbs, lsICRatio, lsIoB, lsDIA);
            }

            return lsDetails;
        }

        protected override string GetValue()
        {
            // Unlike the basal formatter, this one is given the manual-entry flag itself.
            return cBolusValueFormatter.BolusValueToString(Event.Value.AmountOfTotalBolusInU, Event.EventSourceIsManualEntry, Settings.DecimalFormatProvider);
        }

        protected override string GetUnit()
        {
            return MylifeTranslation.UI_Unit_U;
        }

        public override string EventIconPath
        {
            get
            {
                // Only fast boluses entered manually get the suffixed icon; other types and
                // device-sourced fast boluses keep the base path.
                return EventTypeId == (int)eEventType.BolusFast && Event.EventSourceIsManualEntry ? base.EventIconPath + MANUAL_BOLUS_ICON_SUFFIX : base.EventIconPath;
            }
        }

        public int DurationInMin
        {
            get
            {
                return Event.Value.DurationInMin;
            }
        }

        public decimal AmountExtendedBolus
        {
            get
            {
                return Event.Value.AmountOfExtendedBolusInU;
            }
        }

        public decimal AmountImmediateBolus
        {
            get
            {
                return Event.Value.AmountOfImmediateBolusInU;
            }
        }
    }
}

/*
 * Holds one bolus event: its immediate and extended amounts, its duration, its cancelled and
 * calculated flags and, for calculated boluses, the calculator inputs and suggestions. Which
 * amount keys are used depends on EventTypeId. Type 5 stores the immediate part alone under
 * AmountOfBolus, type 6 stores the extended part there with a duration, and type 7 carries both
 * parts and the duration. Encode always writes the calculator keys, but TryDecode reads them only
 * when the calculated flag is true and otherwise resets them to null or zero.
 */
using System;
using System.Collections.Generic;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.Logging;

namespace Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec
{
    public class cBolus : aJSONCodec
    {
        /// <summary>
        /// Text forms of eBolusType stored under the BolusType key; SerializeBolusType and
        /// DeserializeBolusType must both change if one of these does.
        /// </summary>
        private const String BOLUS_TYPE_UNKNOWN = "Unknown";
        private const String BOLUS_TYPE_MEAL = "Meal";
        private const String BOLUS_TYPE_CORRECTION = "Correction";
        private const String BOLUS_TYPE_MEALWITHCORRECTION = "MealWithCorrection";

        private const String AMOUNT_OF_BOLUS = "AmountOfBolus";
        private const String AMOUNT_OF_BOLUS_IMMEDIATE = "AmountOfBolusImmediate";
        private const String BOLUS_IS_CALCULATED = "BolusIsCalculated";
        private const String BOLUS_TYPE = "BolusType";
        private const String DURATION_IN_MINUTES = "DurationInMinutes";
        private const String CANCELLED = "Cancelled";


        //Values for Bolus Calculation 
        private const String SUGGESTED_MEAL_BOLUS = "SuggestedMealBolus";
        private const String SUGGESTED_CORRECTION_BOLUS = "SuggestedCorrectionBolus";
        private const String SUGGESTED_TOTAL_BOLUS = "CalculatedAmountOfBolus";
        private const String CALC_BG = "CalcBG";
        private const String CALC_TARGET_BG = "CalcTargetBG";
        private const String CALC_CORRECTION_FACTOR = "CalcCorrectionFactor";
        private const String CALC_CARBS = "CalcCarbs";
        private const String CALC_IC_RATIO = "CalcICRatio";
        private const String CALC_DURATION_INSULIN_ACTIVITY = "CalcDurationInsulinActivity";
        private const String IOB = "IOB";

        /// <summary>
        /// The nullable calculator values stay null when the bolus was not calculated or when the
        /// stored key holds null.
        /// </summary>
        public Decimal? SuggestedMealBolus { get; set; }

        public Decimal? SuggestedCorrectionBolus { get; set; }

        public Decimal SuggestedTotalBolus { get; set; }

        public Decimal? CalcBG { get; set; }

        public Decimal CalcTargetBG { get; set; }

        public Decimal CalcCorrectionFactor { get; set; }

        public Decimal? CalcCarbs { get; set; }

        public Decimal CalcICRatio { get; set; }

        public Decimal CalcDurationInsulinActivity { get; set; }

        public Decimal? IoB { get; set; }

        public Decimal AmountOfExtendedBolusInU { get; set; }

        public Decimal AmountOfImmediateBolusInU { get; set; }

        /// <summary>
        /// Computed on read and never stored, e.g. 2.0 U immediate plus 3.5 U extended gives 5.5 U.
        /// </summary>
        public Decimal AmountOfTotalBolusInU => AmountOfImmediateBolusInU + AmountOfExtendedBolusInU;

        // UI services (010): the bolus has an immediate (fast) part
        public Boolean IsFastRunningInsulinBolus => AmountOfImmediateBolusInU > Decimal.Zero;

        /// <summary>
        /// Encode writes this for every type except 5, but TryDecode reads it back only for types 6
        /// and 7; other types decode it as 0.
        /// </summary>
        public Int32 DurationInMin { get; set; }

        public Boolean Cancelled { get; set; }

        public Boolean Calculated { get; set; }

        public eBolusType BolusType { get; set; }

        /// <summary>
        /// Throws for any enum value outside the four named cases, so Encode fails instead of
        /// writing an unlisted string.
        /// </summary>
        private static String SerializeBolusType(eBolusType peValue)
        {
            switch (peValue)
            {
                case eBolusType.Unknown:
                    return BOLUS_TYPE_UNKNOWN;
                case eBolusType.Meal:
                    return BOLUS_TYPE_MEAL;
                case eBolusType.Correction:
                    return BOLUS_TYPE_CORRECTION;
                case eBolusType.MealWithCorrection:
                    return BOLUS_TYPE_MEALWITHCORRECTION;
            }
            throw new ArgumentOutOfRangeException(nameof(peValue), peValue, null);
        }

        /// <summary>
        /// Any text matching none of the four names falls back to Unknown instead of failing. This
        /// includes null from a missing key.
        /// </summary>
        private static eBolusType DeserializeBolusType(String ptSerializedValue)
        {
            switch (ptSerializedValue)
            {
                case BOLUS_TYPE_UNKNOWN:
                    return eBolusType.Unknown;
                case BOLUS_TYPE_MEAL:
                    return eBolusType.Meal;
                case BOLUS_TYPE_CORRECTION:
                    return eBolusType.Correction;
                case BOLUS_TYPE_MEALWITHCORRECTION:
                    return eBolusType.MealWithCorrection;
                default:
                    return eBolusType.Unknown;
            }
        }

        /// <summary>
        /// Derives the type from which suggested parts are positive. Correction 1.0 with meal 2.5
        /// gives MealWithCorrection, and null with 2.5 gives Meal. Zero or negative values count as
        /// unset, so 0 and 0 give Unknown.
        /// </summary>
        public static eBolusType GetBolusType(Decimal? poCorrectionBolusInU, Decimal? poMealBolusInU)
        {
            var lbCorrectionIsSet = poCorrectionBolusInU.HasValue && poCorrectionBolusInU.Value > Decimal.Zero;
            var lbMealIsSet = poMealBolusInU.HasValue && poMealBolusInU.Value > Decimal.Zero;

            if (lbCorrectionIsSet && lbMealIsSet)
            {
                return eBolusType.MealWithCorrection;
            }
            if (lbCorrectionIsSet)
            {
                return eBolusType.Correction;
            }
            if (lbMealIsSet)
            {
                return eBolusType.Meal;
            }
            return eBolusType.Unknown;
        }

        public override Dictionary<String, Object> Encode()
        {
            // Flags are written as Boolean.ToString text, which Convert.ToBoolean reads back on
            // decode.
            var loResult = new Dictionary<String, Object>
            {
                {BOLUS_IS_CALCULATED, Calculated.ToString()},
                {BOLUS_TYPE, SerializeBolusType(BolusType)},
                {CANCELLED, Cancelled.ToString() }
            };

            //suggested bolus
            loResult.Add(SUGGESTED_MEAL_BOLUS, cDecimalStringInvariantConverter.ToString(SuggestedMealBolus));
            loResult.Add(SUGGESTED_CORRECTION_BOLUS, cDecimalStringInvariantConverter.ToString(SuggestedCorrectionBolus));
            loResult.Add(SUGGESTED_TOTAL_BOLUS, cDecimalStringInvariantConverter.ToString(SuggestedTotalBolus));

            //other calculation parameter
            loResult.Add(CALC_BG, cDecimalStringInvariantConverter.ToString(CalcBG));
            loResult.Add(CALC_TARGET_BG, cDecimalStringInvariantConverter.ToString(CalcTargetBG));
            loResult.Add(CALC_CORRECTION_FACTOR, cDecimalStringInvariantConverter.ToString(CalcCorrectionFactor));
            loResult.Add(CALC_CARBS, cDecimalStringInvariantConverter.ToString(CalcCarbs));
            loResult.Add(CALC_IC_RATIO, cDecimalStringInvariantConverter.ToString(CalcICRatio));
            loResult.Add(IOB, cDecimalStringInvariantConverter.ToString(IoB));
            loResult.Add(CALC_DURATION_INSULIN_ACTIVITY, cDecimalStringInvariantConverter.ToString(CalcDurationInsulinActivity));

            // Type 5 stores only the immediate amount under AmountOfBolus. Every other type stores
            // the extended amount there plus the duration, and type 7 adds the immediate amount
            // under its own key, matching the keys TryDecode requires.
            if (EventTypeId == 5) //Immediate
            {
                loResult.Add(AMOUNT_OF_BOLUS, cDecimalStringInvariantConverter.ToString(AmountOfImmediateBolusInU));
            }
            else
            {
                loResult.Add(AMOUNT_OF_BOLUS, cDecimalStringInvariantConverter.ToString(AmountOfExtendedBolusInU));
                loResult.Add(DURATION_IN_MINUTES, DurationInMin.ToString());
                if (EventTypeId == 7) //Active
                {
                    loResult.Add(AMOUNT_OF_BOLUS_IMMEDIATE, cDecimalStringInvariantConverter.ToString(AmountOfImmediateBolusInU));
                }
            }

            return loResult;
        }

        protected override Boolean TryDecode(Dictionary<String, Object> poJSONEntries)
        {
            Decimal liAmountOfBolus, liAmountOfBolusExtended;
            Int32 liDurationInMin;
            Boolean loBolusIsCalculated;
            String ltBolusType;
            Boolean loCancelled;

            // The single & runs all three lookups, so the flags and the type are assigned even
            // when one key is missing, while the result still turns false.
            Boolean lbIsDataValid = TryGetBoolean(poJSONEntries, BOLUS_IS_CALCULATED, out loBolusIsCalculated) &
                                    TryGetString(poJSONEntries, BOLUS_TYPE, out ltBolusType) &
                                    TryGetBoolean(poJSONEntries, CANCELLED, out loCancelled);
            Calculated = loBolusIsCalculated;
            BolusType = DeserializeBolusType(ltBolusType);
            Cancelled = loCancelled;

            // Calculator keys are required only for a calculated bolus. Otherwise they are not
            // read at all, and the properties are set to null or zero.
            if (Calculated)
            {
                Decimal? loSuggestedMealBolus, loSuggestedCorrectionBolus;
                Decimal loSuggestedTotalBolus;
                Decimal? loCalcBG;
                Decimal loCalcTargetBG, loCalcCorrectionFactor;
                Decimal? loCalcCarbs;
                Decimal loCalcICRatio, loCalcDuration;
                Decimal? loIOB;
                // &= combined with & keeps every earlier failure and still tries every calculator
                // key. The nullable overloads keep a stored null as null.
                lbIsDataValid &= TryGetDecimal(poJSONEntries, SUGGESTED_MEAL_BOLUS, out loSuggestedMealBolus) &
                                 TryGetDecimal(poJSONEntries, SUGGESTED_CORRECTION_BOLUS, out loSuggestedCorrectionBolus) &
                                 TryGetDecimal(poJSONEntries, SUGGESTED_TOTAL_BOLUS, out loSuggestedTotalBolus) &
                                 TryGetDecimal(poJSONEntries, CALC_BG, out loCalcBG) &
                                 TryGetDecimal(poJSONEntries, CALC_TARGET_BG, out loCalcTargetBG) &
                                 TryGetDecimal(poJSONEntries, CALC_CORRECTION_FACTOR, out loCalcCorrectionFactor) &
                                 TryGetDecimal(poJSONEntries, CALC_CARBS, out loCalcCarbs) &
                                 TryGetDecimal(poJSONEntries, CALC_IC_RATIO, out loCalcICRatio) &
                                 TryGetDecimal(poJSONEntries, IOB, out loIOB) &
                                 TryGetDecimal(poJSONEntries, CALC_DURATION_INSULIN_ACTIVITY, out loCalcDuration);

                SuggestedMealBolus = loSuggestedMealBolus;
                SuggestedCorrectionBolus = loSuggestedCorrectionBolus;
                SuggestedTotalBolus = loSuggestedTotalBolus;
                CalcBG = loCalcBG;
                CalcTargetBG = loCalcTargetBG;
                CalcCorrectionFactor = loCalcCorrectionFactor;
                CalcCarbs = loCalcCarbs;
                CalcICRatio = loCalcICRatio;
                CalcDurationInsulinActivity = loCalcDuration;
                IoB = loIOB;
            }
            else
            {
                SuggestedMealBolus = null;
                SuggestedCorrectionBolus = null;
                SuggestedTotalBolus = 0;
                CalcBG = null;
                CalcTargetBG = 0;
                CalcCorrectionFactor = 0;
                CalcCarbs = null;
                CalcICRatio = 0;
                IoB = null;
                CalcDurationInsulinActivity = 0;
            }

            // The event type id decides which amount keys are required. For example, type 6 with
            // AmountOfBolus "3.5" and DurationInMinutes 90 decodes to 0 immediate, 3.5 extended
            // and 90 minutes.
            switch (EventTypeId)
            {
                case 5: //Immediate
                    lbIsDataValid &= TryGetDecimal(poJSONEntries, AMOUNT_OF_BOLUS, out liAmountOfBolus);
                    liAmountOfBolusExtended = 0;
                    liDurationInMin = 0;
                    break;
                // For type 7 the immediate amount has its own key, while AmountOfBolus holds the
                // extended part as it does for type 6.
                case 7: //Active
                    lbIsDataValid &= TryGetDecimal(poJSONEntries, AMOUNT_OF_BOLUS_IMMEDIATE, out liAmountOfBolus) &
                                     TryGetDecimal(poJSONEntries, AMOUNT_OF_BOLUS, out liAmountOfBolusExtended) &
                                     TryGetInteger(poJSONEntries, DURATION_IN_MINUTES, out liDurationInMin);
                    break;
                case 6: //Extended
                    liAmountOfBolus = 0;
                    lbIsDataValid &= TryGetDecimal(poJSONEntries, AMOUNT_OF_BOLUS, out liAmountOfBolusExtended) &
                                     TryGetInteger(poJSONEntries, DURATION_IN_MINUTES, out liDurationInMin);
                    break;
                // Unrecognised types need no amount keys; both amounts and the duration decode as
                // zero, and validity rests on the earlier checks.
                default:
                    liAmountOfBolusExtended = 0;
                    liAmountOfBolus = 0;
                    liDurationInMin = 0;
                    break;
            }
            AmountOfImmediateBolusInU = liAmountOfBolus;
            AmountOfExtendedBolusInU = liAmountOfBolusExtended;
            DurationInMin = liDurationInMin;
            return lbIsDataValid;
        }
    }
}

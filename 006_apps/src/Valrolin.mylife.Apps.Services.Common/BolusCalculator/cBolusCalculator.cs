/*
 * Computes a suggested bolus from an optional entered blood glucose, optional carbs and an
 * optional IOB, using the target, correction factor and ICRatio given at construction.
 * calculateBolus first checks every input against the static limits and collects message keys in a
 * cBolusCalculatorResult. If any check fails, that result is returned as is. Otherwise it converts
 * the glucose-related values with cBGValueConverter, computes the correction and meal parts, sums
 * them, subtracts IOB, and returns a new result with warnings for a missing glucose or IOB.
 * Conversion overwrites the instance fields, so the instance keeps the converted values after a
 * successful call.
 */
using System;
using System.Collections.Generic;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.Common.BolusCalculator;
namespace Valrolin.mylife.Apps.Services.Common.BolusCalculator
{
	public class cBolusCalculator
	{
		/// <summary>
		/// The UI unit decides in ConvertBGForCalculationValues whether glucose values are
		/// converted; BasedOnWeight leaves them untouched.
		/// </summary>
		private eBloodGlucoseUnit    meCurrentBloodGlucoseUnitInUI;
		/// <summary>
		/// These are message keys, not display text: the Err keys go into the result's Errors list
		/// and the two Msg keys into Warnings.
		/// </summary>
		public const string          BOLUS_CALCULATOR_NO_INPUT                        = "Err_BolusCalculator_Error_NoInput";
		public const string          BOLUS_CALCULATOR_ERR_BG_LOW                      = "Err_BolusCalculator_Error_BG_Low";
		public const string          BOLUS_CALCULATOR_ERR_CARBS_LOW                   = "Err_BolusCalculator_Error_Carbs_Low";
		public const string          BOLUS_CALCULATOR_ERR_IOB_LOW                     = "Err_BolusCalculator_Error_IOB_Low";
		public const string          BOLUS_CALCULATOR_ERR_BG_HIGH                     = "Err_BolusCalculator_Error_BG_High";
		public const string          BOLUS_CALCULATOR_ERR_CARBS_HIGH                  = "Err_BolusCalculator_Error_Carbs_High";
		public const string          BOLUS_CALCULATOR_ERR_IOB_HIGH                    = "Err_BolusCalculator_Error_IOB_High";
		public const string          BOLUS_CALCULATOR_ERR_TARGETBG_LOW                = "Err_BolusCalculator_Error_TargetBG_Low";
		public const string          BOLUS_CALCULATOR_ERR_TARGETBG_HIGH               = "Err_BolusCalculator_Error_TargetBG_High";
		public const string          BOLUS_CALCULATOR_ERR_CORRECTIONFACTOR_LOW        = "Err_BolusCalculator_Error_CorrectionFactor_Low";
		public const string          BOLUS_CALCULATOR_ERR_CORRECTIONFACTOR_HIGH       = "Err_BolusCalculator_Error_CorrectionFactor_High";
		public const string          BOLUS_CALCULATOR_ERR_ICRATIO_LOW                 = "Err_BolusCalculator_Error_ICRatio_Low";
		public const string          BOLUS_CALCULATOR_ERR_ICRATIO_HIGH                = "Err_BolusCalculator_Error_ICRatio_High";
		public const string          BOLUS_CALCULATOR_WARN_NO_BG                      = "Msg_BolusCalculator_NoBloodGlucose";
		public const string          BOLUS_CALCULATOR_WARN_NO_IOB                     = "Msg_BolusCalculator_NoIOB";
		/// <summary>
		/// Each limit is compared as a decimal against the stored values before any unit
		/// conversion. A value equal to a limit passes, and a null value is never checked.
		/// </summary>
		public static int            BG_LOWER_LIMIT                                   = 50;
		public static int            BG_UPPER_LIMIT                                   = 600;
		public static decimal        CARBS_LOWER_LIMIT                                = 0.1m;
		public static decimal        CARBS_UPPER_LIMIT                                = 225;
		public static decimal        IOB_LOWER_LIMIT                                  = 0;
		public static decimal        IOB_UPPER_LIMIT                                  = 100;
		public static int            TARGETBG_LOWER_LIMIT                             = 50;
		public static int            TARGETBG_UPPER_LIMIT                             = 200;
		public static int            CORRECTIONFACTOR_LOWER_LIMIT                     = 2;
		public static int            CORRECTIONFACTOR_UPPER_LIMIT                     = 400;
		public static decimal        ICRATIO_LOWER_LIMIT                              = 1;
		public static decimal        ICRATIO_UPPER_LIMIT                              = 150;
		/// <summary>
		/// ConvertBGForCalculationValues replaces miTargetBG and miCorrectionFactor with converted
		/// values; mdICRatio is never changed after construction.
		/// </summary>
		private    decimal           miTargetBG;
		private    decimal           miCorrectionFactor;
		private    decimal           mdICRatio;

		public cBolusCalculator(
			decimal          piTargetBG,
			decimal          piCorrectionFactor,
			decimal          pdICRatio,
			eBloodGlucoseUnit peCurrentBloodGlucoseUnit)
		{
			this.miTargetBG         = piTargetBG;
			this.miCorrectionFactor = piCorrectionFactor;
			this.mdICRatio          = pdICRatio;
			this.meCurrentBloodGlucoseUnitInUI = peCurrentBloodGlucoseUnit;
		}

		/// <summary>
		/// The caller sets these before calculateBolus, and null means not entered. At least one of
		/// glucose or carbs must be set, or validation reports NO_INPUT.
		/// </summary>
		public decimal?  EnteredBloodGlucose { get; set; }
		public decimal?  EnteredCarbs        { get; set; }
		public decimal?  IOB                 { get; set; }

		/// <summary>
		/// On a failed validation the raw bolus values stay null and CalculationSucceeded is false,
		/// because the validation result itself is returned.
		/// </summary>
		public cBolusCalculatorResult calculateBolus()
		{
			cBolusCalculatorResult loBolusSuggestion  = this.validateInputs();
			if (!loBolusSuggestion.CalculationSucceeded)
			{
				return loBolusSuggestion;
			}

			// This step must come after validation, so the limits are checked on unconverted
			// values, and before both calculations, which read the converted fields.
			this.ConvertBGForCalculationValues();

			// A new result replaces the validation one, which carried no warnings, so nothing is
			// lost.
			loBolusSuggestion                         = new cBolusCalculatorResult();
			loBolusSuggestion.CalculatedCorrectionBolusRaw = this.calculateCorrection();
			loBolusSuggestion.CalculatedMealBolusRaw       = this.calculateMeal();
			loBolusSuggestion.CalculatedBolusSumRaw        = this.calculateBolusSuggestion(loBolusSuggestion);

			// IOB is subtracted after the sum was already clamped, then clamped again. Example: a
			// sum of 2.0 with IOB 2.5 gives -0.5, which becomes 0.
			if (this.IOB.HasValue)
			{
				loBolusSuggestion.CalculatedBolusSumRaw -= this.IOB;
				if (loBolusSuggestion.CalculatedBolusSumRaw < 0)
				{
					loBolusSuggestion.CalculatedBolusSumRaw = 0;
				}
			}
			else
			{
				// A missing IOB is not an error; the sum stays unreduced and the warning tells the
				// caller.
				this.addWarning(loBolusSuggestion, BOLUS_CALCULATOR_WARN_NO_IOB);
			}

			loBolusSuggestion.CalculationSucceeded = true;			

			return loBolusSuggestion;
		}

		private void ConvertBGForCalculationValues()
		{
			// For BasedOnWeight nothing is converted. Without an entered glucose no correction is
			// computed, so the target and correction factor are left alone.
			if ((this.meCurrentBloodGlucoseUnitInUI == eBloodGlucoseUnit.BasedOnWeight)
				|| !this.EnteredBloodGlucose.HasValue)
			{
				return;
			}

			// These values are overwritten in place rather than copied to locals, so the instance
			// keeps the converted values after this call.
			this.EnteredBloodGlucose    = cBGValueConverter.ConvertFromMgDL(this.EnteredBloodGlucose.Value, this.meCurrentBloodGlucoseUnitInUI);
			this.miCorrectionFactor     = cBGValueConverter.ConvertFromMgDL(this.miCorrectionFactor, this.meCurrentBloodGlucoseUnitInUI);
			this.miTargetBG             = cBGValueConverter.ConvertFromMgDL(this.miTargetBG, this.meCurrentBloodGlucoseUnitInUI);
		}

		/// <summary>
		/// All twelve range checks run, so every violation is reported together instead of only the
		/// first.
		/// </summary>
		private cBolusCalculatorResult validateInputs()
		{
			cBolusCalculatorResult   loCalculatorResult  = new cBolusCalculatorResult();
			// Example: an EnteredBloodGlucose of 40 is below BG_LOWER_LIMIT 50 and adds
			// BOLUS_CALCULATOR_ERR_BG_LOW. A null EnteredBloodGlucose adds nothing.
			this.checkLowerLimit(this.EnteredBloodGlucose, BG_LOWER_LIMIT,   BOLUS_CALCULATOR_ERR_BG_LOW,    ref loCalculatorResult);
			this.checkLowerLimit(this.EnteredCarbs,        CARBS_LOWER_LIMIT,      BOLUS_CALCULATOR_ERR_CARBS_LOW, ref loCalculatorResult);
			this.checkLowerLimit(this.IOB,                 IOB_LOWER_LIMIT,        BOLUS_CALCULATOR_ERR_IOB_LOW,   ref loCalculatorResult);
			this.checkLowerLimit(this.miTargetBG,          TARGETBG_LOWER_LIMIT,       BOLUS_CALCULATOR_ERR_TARGETBG_LOW, ref loCalculatorResult);
			this.checkLowerLimit(this.miCorrectionFactor,  CORRECTIONFACTOR_LOWER_LIMIT, BOLUS_CALCULATOR_ERR_CORRECTIONFACTOR_LOW, ref loCalculatorResult);
			this.checkLowerLimit(this.mdICRatio,           ICRATIO_LOWER_LIMIT,    BOLUS_CALCULATOR_ERR_ICRATIO_LOW, ref loCalculatorResult);
			this.checkUpperLimit(this.EnteredBloodGlucose, BG_UPPER_LIMIT,   BOLUS_CALCULATOR_ERR_BG_HIGH,  ref loCalculatorResult);
			this.checkUpperLimit(this.EnteredCarbs,        CARBS_UPPER_LIMIT,      BOLUS_CALCULATOR_ERR_CARBS_HIGH,  ref loCalculatorResult);
			this.checkUpperLimit(this.IOB,                 IOB_UPPER_LIMIT,        BOLUS_CALCULATOR_ERR_IOB_HIGH,    ref loCalculatorResult);
			this.checkUpperLimit(this.miTargetBG,          TARGETBG_UPPER_LIMIT,       BOLUS_CALCULATOR_ERR_TARGETBG_HIGH,   ref loCalculatorResult);
			this.checkUpperLimit(this.miCorrectionFactor,  CORRECTIONFACTOR_UPPER_LIMIT, BOLUS_CALCULATOR_ERR_CORRECTIONFACTOR_HIGH, ref loCalculatorResult);
			this.checkUpperLimit(this.mdICRatio,           ICRATIO_UPPER_LIMIT,    BOLUS_CALCULATOR_ERR_ICRATIO_HIGH, ref loCalculatorResult);

			// With both missing there is nothing to calculate; glucose alone or carbs alone is
			// enough.
			if (!this.EnteredBloodGlucose.HasValue && !this.EnteredCarbs.HasValue) 
			{
				this.addError(loCalculatorResult, BOLUS_CALCULATOR_NO_INPUT);
			}

			// Errors stays null until addError creates it, so a null list means every check
			// passed.
			loCalculatorResult.CalculationSucceeded = loCalculatorResult.Errors == null;
			return loCalculatorResult;
		}

		/// <summary>
		/// Null passes, and the comparison is strict, so a value equal to the limit is accepted.
		/// </summary>
		private void checkLowerLimit(decimal? pdValue, decimal pdLimit, string ptError, ref cBolusCalculatorResult poResult)
		{
			if ((pdValue.HasValue) && (pdValue < pdLimit))
			{
				this.addError(poResult, ptError);
			}
		}

		private void checkLowerLimit(int? piValue, decimal pdLimit, string ptError, ref cBolusCalculatorResult poResult)
		{
			if (piValue.HasValue && ((decimal?)piValue < pdLimit))
			{
				this.addError(poResult, ptError);
			}
		}

		private void checkUpperLimit(decimal? pdValue, decimal pdLimit, string ptError, ref cBolusCalculatorResult poResult)
		{
			if ((pdValue.HasValue) && (pdValue > pdLimit))
			{
				this.addError(poResult, ptError);
			}
		}

		private void checkUpperLimit(int? piValue, decimal pdLimit, string ptError, ref cBolusCalculatorResult poResult)
		{
			if (piValue.HasValue && ((decimal?)piValue > pdLimit))
			{
				this.addError(poResult, ptError);
			}
		}

		/// <summary>
		/// Example: a correction of 1.5 and a meal part of 4.5 give 6.0. A correction of -0.8 with
		/// a meal part of 0.5 gives -0.3, returned as 0, so a glucose below target can reduce the
		/// meal part but never make the total negative.
		/// </summary>
		private decimal? calculateBolusSuggestion(cBolusCalculatorResult poBolusSuggestion)
		{
			decimal? ldTotalBolus = 0;  // set 0 as default value if there is no bloodglucose or carbohydrate

			// Without an entered glucose, calculateCorrection returned null. In that case NO_BG is
			// warned and the meal part alone makes the total.
			if (poBolusSuggestion.CalculatedCorrectionBolusRaw != null)    // correction bolus
			{
				ldTotalBolus = poBolusSuggestion.CalculatedCorrectionBolusRaw;
			}
			else
			{
				this.addWarning(poBolusSuggestion, BOLUS_CALCULATOR_WARN_NO_BG);
			}

			if (poBolusSuggestion.CalculatedMealBolusRaw != null)      // meal bolus
			{
				ldTotalBolus += poBolusSuggestion.CalculatedMealBolusRaw;
			}

			if (ldTotalBolus >= 0)
			{
				return ldTotalBolus;				
			}

			return 0;
		}

		/// <summary>
		/// The list is created on the first warning, so Warnings stays null when there are none.
		/// </summary>
		private void addWarning(cBolusCalculatorResult loBolusSuggestion, string ptWarning)
		{
			if (loBolusSuggestion.Warnings == null)
			{
				loBolusSuggestion.Warnings = new List<string>();
			}

			loBolusSuggestion.Warnings.Add(ptWarning);
		}

		private void addError(cBolusCalculatorResult loBolusSuggestion, string ptError)
		{
			if (loBolusSuggestion.Errors == null)
			{
				loBolusSuggestion.Errors = new List<string>();
			}

			loBolusSuggestion.Errors.Add(ptError);
		}

		private decimal? calculateMeal()
		{
			// Example: 47 carbs with ICRatio 10 give 4.7, and 35 carbs with ICRatio 12 give
			// 2.9166…, floored to 2.9. On this path validation has kept ICRatio at 1 or more, so
			// the divisor is never zero.
			return this.EnteredCarbs != null ? this.round_MealBolus((decimal)(this.EnteredCarbs / this.mdICRatio)) : (decimal?)null;
		}

		private decimal? calculateCorrection()
		{
			// Example: glucose 180, target 120 and correction factor 40 give 60 / 40 = 1.5.
			// Glucose 110 gives -0.25, floored to -0.3, a negative correction that later offsets
			// the meal part.
			return this.EnteredBloodGlucose != null ? this.round_CorrectionBolus((decimal)(this.EnteredBloodGlucose - this.miTargetBG) / this.miCorrectionFactor) : (decimal?)null;
		}

		private decimal round_CorrectionBolus(decimal pdResult)
		{
			// Math.Floor rounds toward negative infinity, so negative corrections move away from
			// zero: -0.25 becomes -0.3.
			return Math.Floor(pdResult * 10) / 10;
		}

		private decimal round_MealBolus(decimal pdResult)
		{
			// Non-positive results are returned unrounded. With carbs at 0.1 or more and ICRatio
			// at 1 or more, the meal part is positive on the validated path.
			return pdResult <= 0 ? pdResult : Math.Floor(pdResult * 10) / 10;
		}
	}
}

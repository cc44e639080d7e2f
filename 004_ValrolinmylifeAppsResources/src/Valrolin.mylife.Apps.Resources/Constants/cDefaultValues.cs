/*
 * Bounds and step sizes for the profile settings, each given as a min, max and step triple, most
 * of them once in mmol/L and once in mg/dl. Defaults exist only in mg/dl, the unit that
 * eBloodGlucoseUnit's comment names as the internal one. The mmol/L and mg/dl numbers are separate
 * literals and are not converted from each other, so a change in one unit must be matched in the
 * other.
 */
namespace Valrolin.mylife.Apps.Resources.Constants
{
    public static class cDefaultValues
    {
        #region const

        /// <summary>
        /// 120 to 480 in steps of 30 gives (480 - 120) / 30 + 1 = 13 values.
        /// </summary>
        public const int INSULIN_DURATION_MIN_VALUE_IN_MINUTES = 120;
        public const int INSULIN_DURATION_MAX_VALUE_IN_MINUTES = 480;
        public const int INSULIN_DURATION_STEPSIZE_IN_MINUTES = 30;

        public const int IC_RATIO_MIN_VALUE = 1;
        public const int IC_RATIO_MAX_VALUE = 150;
        public const int IC_RATIO_STEPSIZE = 1;

        public const int MAX_INTERVAL_FOR_BG_USAGE_IN_BOLUSCALCULATOR_IN_MINUTES = 15;

        public const int MAX_INTERVAL_FOR_SHOW_LAST_BOLUSCALC_VALUES_POPUP_IN_MINUTES = 30;

        /// <summary>
        /// The compiler folds 20*60 into 1200 minutes.
        /// </summary>
        public const int MAX_BOLUS_DURATION_FOR_IOB_CALCULATION_IN_MINUTES = 20*60;

        #endregion

        public const decimal TARGET_BG_RANGE_MIN_VALUE_MMOLL = 3.3M;
        public const decimal TARGET_BG_RANGE_MAX_VALUE_MMOLL = 16.6M;
        public const decimal TARGET_BG_RANGE_STEPSIZE_MMOLL = 0.1M;

        public const decimal TARGET_BG_RANGE_MIN_VALUE_MGDL = 60;
        public const decimal TARGET_BG_RANGE_MAX_VALUE_MGDL = 300;
        public const decimal TARGET_BG_RANGE_STEPSIZE_MGDL = 1;
        /// <summary>
        /// The defaults 70 and 180 lie inside the 60 to 300 range above.
        /// </summary>
        public const decimal DEFAULT_LOWER_TARGET_BG_MGDL = 70;
        public const decimal DEFAULT_UPPER_TARGET_BG_MGDL = 180;

        public const decimal HYPER_MIN_VALUE_MMOLL = 8.9M;
        public const decimal HYPER_MAX_VALUE_MMOLL = 16.6M;
        public const decimal HYPER_STEPSIZE_MMOLL = 0.1M;

        public const decimal HYPER_MIN_VALUE_MGDL = 160;
        public const decimal HYPER_MAX_VALUE_MGDL = 300;
        public const decimal HYPER_STEPSIZE_MGDL = 1;
        public const decimal DEFAULT_HYPER_MGDL = 180;

        public const decimal HYPO_MIN_VALUE_MMOLL = 2.8M;
        public const decimal HYPO_MAX_VALUE_MMOLL = 5M;
        public const decimal HYPO_STEPSIZE_MMOLL = 0.1M;

        public const decimal HYPO_MIN_VALUE_MGDL = 50;
        public const decimal HYPO_MAX_VALUE_MGDL = 90;
        public const decimal HYPO_STEPSIZE_MGDL = 1;
        public const decimal DEFAULT_HYPO_MGDL = 70;

        public const decimal MINIMUM_BG_FOR_CALCULATION_MIN_VALUE_MMOLL = 2.8M;
        public const decimal MINIMUM_BG_FOR_CALCULATION_MAX_VALUE_MMOLL = 4.4M;
        public const decimal MINIMUM_BG_FOR_CALCULATION_STEPSIZE_MMOLL = 0.1M;

        public const decimal MINIMUM_BG_FOR_CALCULATION_MIN_VALUE_MGDL = 50;
        public const decimal MINIMUM_BG_FOR_CALCULATION_MAX_VALUE_MGDL = 80;
        public const decimal MINIMUM_BG_FOR_CALCULATION_STEPSIZE_MGDL = 1;
        public static readonly decimal DEFAULT_MINIMUM_BG_FOR_CALCULATION_MGDL = 0;

        /// <summary>
        /// C# does not allow a nullable int as a const, hence static readonly; null holds no
        /// duration from the 120 to 480 range.
        /// </summary>
        public static readonly int? DEFAULT_INSULIN_DURATION_IN_MINUTES = null;

        /// <summary>
        /// 0.5 to 30 in steps of 0.5 gives 60 values; the default 10 is one of them.
        /// </summary>
        public const decimal MAX_BOLUS_SUGGESTION_MAX_VALUE = 30M;
        public const decimal MAX_BOLUS_SUGGESTION_MIN_VALUE = 0.5M;
        public const decimal MAX_BOLUS_SUGGESTION_STEPSIZE = 0.5M;
        public const decimal DEFAULT_MAX_BOLUS_SUGGESTION = 10;

        /// <summary>
        /// Narrower than TARGET_BG_RANGE: 70 to 200 mg/dl against 60 to 300.
        /// </summary>
        public const decimal TARGET_BG_MIN_VALUE_MMOLL = 3.9M;
        public const decimal TARGET_BG_MAX_VALUE_MMOLL = 11.1M;
        public const decimal TARGET_BG_STEPSIZE_MMOLL = 0.1M;

        public const decimal TARGET_BG_MIN_VALUE_MGDL = 70;
        public const decimal TARGET_BG_MAX_VALUE_MGDL = 200;
        public const decimal TARGET_BG_STEPSIZE_MGDL = 1;

        /// <summary>
        /// The mg/dl bounds are about 18 times the mmol/L ones: 22.2 × 18 = 399.6, rounded to 400.
        /// </summary>
        public const decimal CORR_FACT_BG_MIN_VALUE_MMOLL = 0.1M;
        public const decimal CORR_FACT_BG_MAX_VALUE_MMOLL = 22.2M;
        public const decimal CORR_FACT_BG_STEPSIZE_MMOLL = 0.1M;

        public const decimal CORR_FACT_BG_MIN_VALUE_MGDL = 2;
        public const decimal CORR_FACT_BG_MAX_VALUE_MGDL = 400;
        public const decimal CORR_FACT_BG_STEPSIZE_MGDL = 1;
    }
}

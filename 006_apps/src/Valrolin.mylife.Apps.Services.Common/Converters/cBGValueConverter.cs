/*
 * Converts blood glucose values between mg/dL and mmol/L with one fixed factor, and formats them
 * as text. mg/dL is the pivot unit: ConvertFromMgDL and ConvertFromMgDLToString turn an mg/dL
 * value into the requested unit, and ConvertToMgDL turns a value in the requested unit back into
 * mg/dL. Only eBloodGlucoseUnit.BasedOnMolarity triggers a conversion; every other unit passes the
 * value through unchanged.
 */
using Valrolin.mylife.Apps.Resources.Constants;
using System;

namespace Valrolin.mylife.Apps.Services.Common.Converters
{
    public static class cBGValueConverter
    {
        /// <summary>
        /// mmol/L text gets one decimal place and mg/dL text gets none, so 99.1 mg/dL shows as
        /// "99".
        /// </summary>
        public const string MMOLL_FORMAT = "N1";
        public const string MGDL_FORMAT = "N0";

        /// <summary>
        /// mg/dL per mmol/L, for example 5.5 mmol/L * 18.0182 = 99.10010 mg/dL.
        /// </summary>
        public const decimal MMOLL_FACTOR = 18.0182m;

        public static decimal MMolLToMgDL(decimal pdMMolL)
        {
            return pdMMolL * MMOLL_FACTOR;
        }

        public static decimal MgDLToMMolL(decimal pdMgDL)
        {
            // Decimal division rounds at about 28 significant digits, so converting to mmol/L and
            // back can differ from the input in the last digits.
            return pdMgDL / MMOLL_FACTOR;
        }

        public static decimal ConvertFromMgDL(decimal pdMgDL, eBloodGlucoseUnit peUnit)
        {
            if (peUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                return MgDLToMMolL(pdMgDL);
            }
            else
            {
                return pdMgDL;
            }
        }

        public static decimal ConvertToMgDL(decimal pdValue, eBloodGlucoseUnit peUnit)
        {
            if (peUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                return MMolLToMgDL(pdValue);
            }
            else
            {
                return pdValue;
            }
        }

        /// <summary>
        /// For example, 100 mg/dL in molarity units becomes 100 / 18.0182 ≈ 5.54994, which formats
        /// as "5.5" (the separator depends on the culture).
        /// </summary>
        public static string ConvertFromMgDLToString(decimal pdMgDL, eBloodGlucoseUnit peUnit, IFormatProvider poFormatProvider)
        {
            if (peUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                decimal ldValue = MgDLToMMolL(pdMgDL);
                return ldValue.ToString(MMOLL_FORMAT, poFormatProvider);
            }
            else
            {
                return pdMgDL.ToString(MGDL_FORMAT, poFormatProvider);
            }
        }
    }
}

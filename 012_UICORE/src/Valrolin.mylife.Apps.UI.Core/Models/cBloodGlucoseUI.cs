using System;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.Constants;


namespace Valrolin.mylife.Apps.UI.Core.Models
{
    /// <summary>
    /// Blood glucose value kept internally in mg/dl, whatever unit it came from or is shown in.
    /// Null means no value.
    /// </summary>
    public class cBloodGlucoseUI : MvxViewModel 
    {
        /// <summary>
        /// Constant for the number of decimal digits used for rounding when <c>cBloodGlucoseUI</c> is created from or
        /// converted into <c>eBloodGlucoseUnit.BasedOnMolarity</c>
        /// </summary>
        public const int MMOLL_DECIMALS = 1;

        /// <summary>
        /// Constant for the number of decimal digits used for rounding when <c>cBloodGlucoseUI</c> is created from or
        /// converted into <c>eBloodGlucoseUnit.BasedOnWeight</c>
        /// </summary>
        public const int MGDL_DECIMALS = 0;
        private decimal? mdMgDl;
        private eBGValueType meBgValueType;

        /// <summary>
        /// Gets a value indicating whether this <c>cBloodGlucoseUI</c> instance has a BG value.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance has a BG value; otherwise, <c>false</c>.</value>
        public bool HasValue { get { return mdMgDl.HasValue; } }

        // internally, the UI concpet for BMEs is preserved, where the values may be displayed
        // in mg/dl or mmol/l, yet internally, they are kept as mg/dl

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="cBloodGlucoseUI"/>
        /// class without converting the incoming values.
        /// </summary>
        /// <param name="pdMgDl">Blood glucose value on the scale of mg/dl</param>
        private cBloodGlucoseUI(decimal? pdMgDl, eBGValueType peBgValueType)
        {
            // Stored unrounded. Rounding happens when reading AsMgDl or AsMmolL and inside their
            // setters.
            mdMgDl = pdMgDl;
            meBgValueType = peBgValueType;
        }
        #endregion

        #region properties
        /// <summary>
        /// Internally represents the BG blood glucose value on the scale of mg/dl, where the value is not converted.
        /// </summary>
        /// <value>As mg/dl, rounded to <c>MGDL_DECIMALS</c> decimal points</value>
        public decimal AsMgDl
        {
            get 
            { 
                // A missing value reads as zero, so use HasValue to tell 0 from missing. Rounding
                // is to even: 120.6 reads as 121, but 120.5 reads as 120.
                return !HasValue 
                    ? decimal.Zero 
                    : Math.Round (mdMgDl.Value, MGDL_DECIMALS);
            }

            set 
            { 
                // The rounded value is stored, so later AsMmolL reads derive from the rounded
                // mg/dl.
                mdMgDl = Math.Round (value, MGDL_DECIMALS);
            }
        }

        /// <summary>
        /// Internally represents the BG blood glucose value on the scale of mmol/l, as converted from the internal 
        /// mg/dl value.
        /// Conversion: mg/dl= mmol/l x 18.0182; mmol/l=mg/dl / 18.0182
        /// </summary>
        /// <value>As mmol/l, rounded to <c>MMOLL_DECIMALS</c> decimal points</value>
        public decimal AsMmolL
        {
            get 
            { 
                // For example, 100 mg/dl / 18.0182 = 5.549..., which reads as 5.5.
                return !HasValue 
                        ? decimal.Zero  
                        : Math.Round(mdMgDl.Value / MMOLL_FACTOR, MMOLL_DECIMALS); 
            }
            set 
            { 
                // Stored as whole mg/dl. 5.5 mmol/l x 18.0182 = 99.1001 becomes 99, and 99 /
                // 18.0182 = 5.494... still reads back as 5.5.
                mdMgDl = Math.Round (value * MMOLL_FACTOR, MGDL_DECIMALS); 
            }
        }

        /// <summary>
        /// Gets the BG value type.
        /// </summary>
        /// <value>The BG value type.</value>
        public eBGValueType BgValueType { get { return meBgValueType; } }

        #endregion

        #region construction statics
        /// <summary>
        /// Initializes a new instance of the <see cref="cBloodGlucoseUI"/> structure from mg/dl and where appropriate, 
        /// converting it for internal use.
        /// </summary>
        /// <returns>An instance of <c>cBloodGlucoseUI</c>. </returns>
        /// <param name="pdMgDl">A nullable decimal representing a value in mg/dl.</param>
        public static cBloodGlucoseUI FromMgDl(decimal? pdMgDl, eBGValueType peBgValueType)
        {
            // The value is stored as given, without rounding.
            return new cBloodGlucoseUI (pdMgDl, peBgValueType);
        }

        public static cBloodGlucoseUI FromMgDl(decimal? pdMgDl)
        {
            return FromMgDl(pdMgDl, eBGValueType.REGULAR);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="cBloodGlucoseUI"/> structure from mmol/l and where appropriate, 
        /// converting it for internal use.
        /// </summary>
        /// <returns>An instance of <c>cBloodGlucoseUI</c>. </returns>
        /// <param name="pdMmolL">A nullable decimal representing a value in mmol/l.</param>
        public static cBloodGlucoseUI FromMmolL(decimal? pdMmolL, eBGValueType peBgValueType)
        {
            if (pdMmolL == null)
            {
                return new cBloodGlucoseUI (null, peBgValueType);
            }
            else
            {
                // Unlike the AsMmolL setter, this stores the product unrounded. 5.5 gives 99.1001,
                // which AsMgDl then reads as 99.
                return new cBloodGlucoseUI (MMOLL_FACTOR * pdMmolL, peBgValueType);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="cBloodGlucoseUI"/> structure from the given BG value and its BG unit and where appropriate, 
        /// converting it for internal use.
        /// </summary>
        /// <returns>An instance of <c>cBloodGlucoseUI</c>. </returns>
        /// <param name="pdMmolL">A nullable decimal representing a value in the value's native unit.</param>
        public static cBloodGlucoseUI From(decimal? pdBGValue, eBloodGlucoseUnit peBGUnit)
        {
            // Any unit other than molarity is treated as mg/dl. The value type is always REGULAR
            // here.
            if (peBGUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                return cBloodGlucoseUI.FromMmolL (pdBGValue);
            }
            else
            {
                return cBloodGlucoseUI.FromMgDl (pdBGValue);
            }
        }

        public static cBloodGlucoseUI FromMmolL(decimal? pdMmolL)
        {
            return FromMmolL(pdMmolL, eBGValueType.REGULAR);
        }
        
        #endregion

        /// <summary>
        /// Constant used to obtain a conversion between mg/dl and mmol/l units.
        /// Conversion: mg/dl= mmol/l x 18.0182
        /// </summary>
        public const decimal MMOLL_FACTOR = 18.0182M;

    }

    /// <summary>
    /// Static extension methods for <c>eBloodGlucoseUnit</c> and <c>cBloodGlucoseUI</c>
    /// </summary>
    public static class cBloodGlucoseExtensions
    {
        /// <summary>
        /// Returns a string representation of this blood glucose value in either mg/dl or mmol/l as requested, 
        /// using the standard rounding as driven by the underlying type.
        /// </summary>
        /// <param name="psSelf">The cBloodGlucose value instance.</param>
        /// <param name="peBloodGlucoseUnit">Blood glucose unit for formatting output, either mg/dl or mmol/l.</param>
        /// <returns>A string representation of the value of the current blood glucose value in either mg/dl or mmol/l respectively</returns>
        public static string GetAsTextInUnits(this cBloodGlucoseUI psSelf,
            eBloodGlucoseUnit peBloodGlucoseUnit)
        {
            // A missing value gives null, unlike InUnits, which gives zero.
            if (!psSelf.HasValue) {
                return null;
            }
            // No format is given, so the current culture applies and the digits come from the
            // rounding in AsMgDl or AsMmolL.
            return psSelf.InUnits(peBloodGlucoseUnit).ToString();
        }

        /// <summary>
        /// Returns a text representation of the blood glucose value in either mg/dl or mmol/l according to the provided 
        /// conversion and format parameters by converting it from its underlying unit and applying the given format for string conversion.
        /// </summary>
        /// <param name="psSelf">The cBloodGlucose value instance.</param>
        /// <param name="peBloodGlucoseUnit">Blood glucose unit for formatting output, either mg/dl or mmol/l.</param>
        /// <param name="ptFormat">Format Format specification to be used for creating the string representation of the conversion result.
        ///     See CLR documentation for <c>string.Format()</c> for more information on the format pattern.
        /// </param>
        /// <returns>Returns null if the instance has no value, otherwise a (formatted) string representation of the blood glucose value in either mg/dl or mmol/l respectively</returns>
        public static string GetAsTextInUnits(
            this cBloodGlucoseUI psSelf, 
            eBloodGlucoseUnit peBloodGlucoseUnit,
            string ptFormat)
        {
            if (!psSelf.HasValue) {
                return null;
            }
            // ptFormat is passed to decimal.ToString with the current culture. For example, "0.00"
            // turns 5.5 into "5.50".
            return psSelf.InUnits(peBloodGlucoseUnit).ToString(ptFormat);
        }

        /// <summary>
        /// Gets the current value of the <c>cBloodGlucoseUI</c> value instance in the specified unit.
        /// </summary>
        /// <param name="peSelf"> The <c>cBloodGlucoseUI</c> instance </param>
        /// <param name="peBloodGlucoseUnit"> <c>eBloodGlucoseUnit</c> representing either mg/dl or mmol/l</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Only supported for the known <c>eBloodGlucoseUnit</c> units for conversion.</exception>
        /// <returns>
        ///     <c>0.0</c> when no value has been set,
        ///     otherwise the <c>cBloodglucoseUI</c> value
        /// </returns>
        public static decimal InUnits(
            this cBloodGlucoseUI peSelf, 
            eBloodGlucoseUnit peBloodGlucoseUnit) 
        {
            // This is checked before the unit, so a missing value returns zero even for an
            // unsupported unit.
            if (!peSelf.HasValue)
            {
                return decimal.Zero;
            }
            switch(peBloodGlucoseUnit)
            {
                case eBloodGlucoseUnit.BasedOnWeight:
                    return peSelf.AsMgDl;
                case eBloodGlucoseUnit.BasedOnMolarity:
                    return peSelf.AsMmolL;
                default:
                    // Only the two known units convert; any other value throws.
                    throw new ArgumentOutOfRangeException("peBloodGlucoseUnit", peBloodGlucoseUnit, null);
            }
        }
    }
}

using System;
using MvvmCross.Core.ViewModels;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.UI.Core.Models
{

    /// <summary>
    /// UI oriented Carbohydrate. Always kept in  grams internally.
    /// </summary>
    public class sCarbohydrateUI : MvxViewModel
    {
        /// <summary>
        /// The nutrition value hast been set if <c>HasValue</c> is <c>true</c>
        /// </summary>
        public bool HasValue { get { return mdCarbohydrates.HasValue; } }

        // internally, the UI concpet for BMEs Carbohydrates is preserved, where the values may be displayed
        // in gramm or BMEs

        private decimal? mdCarbohydrates;

        /// <summary>
        /// This field is not assigned in this class, so it keeps its default of 0. Values then
        /// round to whole grams, with midpoints going to the even neighbour: 12.5 becomes 12 and
        /// 13.5 becomes 14.
        /// </summary>
        private int CARBHOHYDRATES_DECIMALS;

        /// <summary>
        /// Initializes a new instance of the <see cref="sCarbohydrateUI"/>
        /// class without converting the incoming values.
        /// </summary>
        /// <param name="pdCarbohydrates">Carbohydrate value expecting it being represented as grams</param>
        private sCarbohydrateUI(decimal? pdCarbohydrates, eNutritionUnit peNutritionValueType)
        {
            // The value is stored unrounded here. Rounding only happens when AsCarbohydrates is
            // read or set.
            mdCarbohydrates = pdCarbohydrates;
            meNutritionValueType = peNutritionValueType;
        }

        /// <summary>
        /// Internally represents the Carbohydrate value for BME.
        /// </summary>
        /// <value>As carbohydrates, grams</value>
        public decimal AsCarbohydrates
        {
            get 
            { 
                // An unset value reads as zero, so check HasValue first to tell "not set" apart
                // from a real 0 g.
                return !HasValue ? 
                    decimal.Zero 
                :
                    Math.Round(mdCarbohydrates.Value, CARBHOHYDRATES_DECIMALS); 
            }
            set 
            { 
                // Setting always stores a value, so HasValue becomes true even when 0 is assigned.
                // There is no way back to the unset state except by creating a new instance.
                mdCarbohydrates = Math.Round(value, CARBHOHYDRATES_DECIMALS); 
            }
        }


        private eNutritionUnit meNutritionValueType;

        /// <summary>
        /// Gets the nutrition unit represented by this value.
        /// In this case, <c>eNutritionUnit.Carbohydrates</c> is returned.
        /// </summary>
        /// <value>The nutrition value type.</value>
        public eNutritionUnit NutritionValueType { get { return meNutritionValueType; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="sCarbohydrateUI"/> class from carbohydrate values and where appropriate, 
        /// converting them for internal use.
        /// </summary>
        /// <returns>An instance of <c>sCarbohydrateUI</c>. </returns>
        public static sCarbohydrateUI FromCarbohydrates(Decimal? pdCarbohydrates)
        {
            // This is the only way to create an instance. The unit is always Carbohydrates, so
            // InUnits accepts every instance made here.
            return new sCarbohydrateUI(pdCarbohydrates, eNutritionUnit.Carbohydrates);
        }
    }

    /// <summary>
    /// Static extension methods for <c>eNutritionUnit</c> and <c>sCarbohydrateUI</c>
    /// </summary>
    public static class cNutritionExtensions
    {
        /// <summary>
        /// Converts this nutrition value from its internal storage unit (grams) to the requested value representation, 
        /// where <c>sCarbohydrateUI.InUnits(eNutritionUnit)</c> or grams
        /// is the underlying representation, returning its textual representation,
        /// or returns <c>null</c> when no value has been set.
        /// </summary>
        /// <param name="psSelf">the sCarbohydrateUI value</param>
        /// <param name="peNutritionUnit">target <c>eNutritionUnit</c> representation unit for the return value</param>
        /// <returns>A string representation of the value in eNutritionUnit values</returns>
        public static string GetAsTextInUnits(
            this sCarbohydrateUI psSelf, 
            eNutritionUnit peNutritionUnit)
        {
            // An unset value returns null instead of "0", so bindings can show it as empty.
            if (psSelf.HasValue)
            {
                return psSelf.InUnits(peNutritionUnit).ToString();
            }
            return null;
        }

        /// <summary>
        /// Converts this nutrition value from its internal storage unit (grams) to the requested value representation
        /// where <c>sCarbohydrateUI.InUnits(eNutritionUnit)</c>, then formatting it as string value
        /// using the provided format specification, or returns <c>null</c> where not value has been set.
        /// Internal storage is grams.
        /// </summary>
        /// <param name="psSelf">the sCarbohydrateUI instance</param>
        /// <param name="ptFormat">The format to be used for creating the string value (see CLR documentation for <c>string.Format()</c>).</param>
        /// <param name="peNutritionUnit">Target representation unit for the return value</param>
        /// <returns>A (formatted) string representation of the value in the requested <c>eNutritionUnit</c></returns>
        public static string GetAsTextInUnits(
            this sCarbohydrateUI psSelf,
            string ptFormat, 
            eNutritionUnit peNutritionUnit)
        {
            if (psSelf.HasValue)
            {
                // The format goes to decimal.ToString under the current culture. An invalid format
                // string throws FormatException.
                return psSelf.InUnits(peNutritionUnit).ToString(ptFormat);
            }
            return null;
        }

        /// <summary>
        /// Gets the current value of the <c>sCarbohydrateUI</c> value instance, internally represented in grams, in the specified <c>eNutritionUnit</c>.
        /// </summary>
        /// <param name="peSelf"> The <c>sCarbohydrateUI</c> instance </param>
        /// <param name="peNutritionUnit"> Values representation unit</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Only supported for the <c>eNutritionUnit.Carbohydrates</c> unit.</exception>
        /// <returns>
        ///     <c>0.0</c> when no value has been set,
        ///     otherwise the <c>sCarbohydrateUI</c> value
        /// </returns>
        public static decimal InUnits(
            this sCarbohydrateUI peSelf, 
            eNutritionUnit peNutritionUnit) 
        {
            // Grams are the only supported unit. Any other unit throws, so new units need a branch
            // here before the text helpers above can use them.
            if (peNutritionUnit == eNutritionUnit.Carbohydrates)
            {
                return peSelf.AsCarbohydrates;
            }
            throw new ArgumentOutOfRangeException("peBloodGlucoseUnit", peNutritionUnit, null);
        }
    }
}

namespace Valrolin.mylife.Apps.Services.UIService.Entities
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Valrolin.mylife.Apps.Resources.Constants;

    /// <summary>
    /// Settings
    /// </summary>
    public class cSettings
    {
        /// <summary>
        /// Formatting uses only ptDecimalSeparator and never Locale. Changing Locale later does not
        /// update DecimalFormatProvider.
        /// </summary>
        public cSettings(string ptLocale, string ptDecimalSeparator, eBloodGlucoseUnit peBloodGlucoseUnit, eNutritionUnit peNutritionUnit, eWeightUnit peWeightUnit, eHeightUnit peHeightUnit, Guid poSelectedAppProfile, Guid poSelectedPatient)
        {
            this.Locale = ptLocale;
            this.BloodGlucoseUnit = peBloodGlucoseUnit;
            this.NutritionUnit = peNutritionUnit;
            this.WeightUnit = peWeightUnit;
            this.HeightUnit = peHeightUnit;
            this.LastSelectedAppProfile = poSelectedAppProfile;
            this.LastSelectedPatient = poSelectedPatient;
            // Group separators are emptied so that numbers format without grouping. For example,
            // 1234.5 with "," gives "1234,5". A null separator throws ArgumentNullException.
            this.DecimalFormatProvider = new NumberFormatInfo() { CurrencyDecimalSeparator = ptDecimalSeparator, NumberDecimalSeparator = ptDecimalSeparator, PercentDecimalSeparator = ptDecimalSeparator, CurrencyGroupSeparator = string.Empty, NumberGroupSeparator = string.Empty, PercentGroupSeparator = string.Empty};
        }

        /// <summary>
        /// Gets or sets the locale.
        /// </summary>
        /// <value>
        /// The locale.
        /// </value>
        public string Locale { get; set; }

        /// <summary>
        /// Gets or sets the blood glucose unit.
        /// </summary>
        /// <value>
        /// The blood glucose unit.
        /// </value>
        public eBloodGlucoseUnit BloodGlucoseUnit { get; set; }

        /// <summary>
        /// Gets the nutrition unit.
        /// </summary>
        /// <value>
        /// The nutrition unit.
        /// </value>
        public eNutritionUnit NutritionUnit { get; private set; }

        /// <summary>
        /// Gets the weight unit.
        /// </summary>
        /// <value>
        /// The weight unit.
        /// </value>
        public eWeightUnit WeightUnit { get; private set; }

        /// <summary>
        /// Gets the height unit.
        /// </summary>
        /// <value>
        /// The height unit.
        /// </value>
        public eHeightUnit HeightUnit { get; private set; }

        /// <summary>
        /// Gets or sets the last selected patient identifier.
        /// </summary>
        /// <value>
        /// The last selected patient identifier.
        /// </value>
        public Guid LastSelectedPatient { get; set; }

        /// <summary>
        /// Gets or sets TH last selected app profile identifier.
        /// </summary>
        /// <value>
        /// The last selected app profile identifier.
        /// </value>
        public Guid LastSelectedAppProfile { get; set; }

        /// <summary>
        /// Gets the decimal format provider.
        /// </summary>
        /// <value>
        /// The decimal format provider.
        /// </value>
        public NumberFormatInfo DecimalFormatProvider { get; private set; }
    }
}

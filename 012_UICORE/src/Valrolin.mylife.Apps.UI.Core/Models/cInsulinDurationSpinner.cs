using Valrolin.mylife.Apps.Resources.AppLanguage;


namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cInsulinDurationSpinner : cDecimalSpinnerModel
    {
        /// <summary>
        /// The value is in minutes, while DisplayName shows hours.
        /// </summary>
        public cInsulinDurationSpinner(decimal? pdValue)
            : base (pdValue)
        {
            Value = pdValue;
        }


        /// + <summary>
        /// Gets or sets the value in units.
        /// + </summary>
        /// + <value>time in minutes</value>
        public int? ValueInMin
        {
            get 
            {
                if (!Value.HasValue)
                {
                    return null;
                }
                else
                {
                    // Convert.ToInt32 rounds to the nearest integer, midpoint to even, so 90.5
                    // becomes 90. A value outside the int range throws OverflowException.
                    return System.Convert.ToInt32(Value.Value);
                }
            }
        }
        /// + <summary>
        /// Gets the display name.
        /// + </summary>
        /// + <value> User visible text representation in hours</value>
        public new string DisplayName
        {
            get
            {
                if (!Value.HasValue)
                {
                    return MylifeTranslation.UI_NotSet;
                }
                else
                {
                    
                    // Decimal division keeps up to 28 significant digits: 90 gives 1.5, but 100
                    // gives 1.6666666666666666666666666667.
                    decimal hours = Value.Value / 60;
                    return hours.ToString() + " " + MylifeTranslation.UI_UnitHour;
                }
            }
        }
    }
}

/*
 * Holds one optional decimal for a picker and renders it as text, showing the translated not-set
 * text when it is empty. The Value setter only stores the value and raises no change notification.
 */
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.UI.Core.ViewModels;


namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cDecimalSpinnerModel : cViewModelBase
    {
        private decimal? mdValue;

        public cDecimalSpinnerModel(decimal? pdValue)
        {
            mdValue = pdValue;
        }


        /// + <summary>
        /// Gets or sets the value in units.
        /// + </summary>
        /// + <value>value</value>
        public decimal? Value
        {
            get 
            {
                return mdValue; 
            }
            set
            {
                mdValue = value; 
            }
        }

        /// + <summary>
        /// Gets the display name.
        /// + </summary>
        /// + <value> User visible text representation</value>
        public string DisplayName
        {
            get
            {
                if (!mdValue.HasValue)
                {
                    return MylifeTranslation.UI_NotSet;
                }
                else
                {
                    // Nullable ToString on a set value gives the decimal's own text in the current
                    // culture, trailing zeros included. cInsulinDurationSpinner hides this
                    // property with new, so a reference typed as cDecimalSpinnerModel still
                    // reaches this version.
                    return mdValue.ToString();
                }
            }
        }
    }
}

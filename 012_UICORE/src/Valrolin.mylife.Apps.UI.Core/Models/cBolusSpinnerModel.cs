/*
 * Wraps one optional insulin amount for a picker. DisplayName is rebuilt on each read, and a
 * missing value shows the translated not-set text.
 */
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.UI.Converters;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Resources.AppLanguage;


namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cBolusSpinnerModel
    {
        public cBolusSpinnerModel(decimal? pdValueIUnits)
        {
            ValueInUnits = pdValueIUnits;
        }
       

        /// + <summary>
        /// Gets or sets the value in units.
        /// + </summary>
        /// + <value>iE</value>
        public decimal? ValueInUnits { get; set; }


        /// + <summary>
        /// Gets the display name.
        /// + </summary>
        /// + <value> User visible text representation</value>
        public string DisplayName
        {
            get
            {
                if (!ValueInUnits.HasValue)
                {
                    return MylifeTranslation.UI_NotSet;
                }
                else
                {
                    // Uses decimal.ToString() in the current culture with no rounding or format,
                    // so the decimal's trailing zeros are kept. For example, 1.50m reads as "1.50"
                    // followed by a space and the translated insulin unit.
                    return ValueInUnits.Value.ToString() + " " + MylifeTranslation.InsulinUnit;
                }
            }
        }
    }
}

using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.UI.Converters;
using Valrolin.mylife.Apps.Resources.AppLanguage;


namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cICRatioSpinnerModel
    {
        public cICRatioSpinnerModel(decimal? pdValueInCarbs)
        {
            ValueInCarbs = pdValueInCarbs;
        }

        /// + <summary>
        /// Gets or sets the value in units.
        /// + </summary>
        /// + <value>iE</value>
        public decimal? ValueInCarbs { get; set; }

        /// + <summary>
        /// Gets the display name.
        /// + </summary>
        /// + <value> User visible text representation</value>
        public string DisplayName
        {
            get
            {
                if (!ValueInCarbs.HasValue)
                {
                    return MylifeTranslation.UI_NotSet;
                }
                else
                {
                    // The text is built as value, space, carb unit, "/", U. Decimal ToString keeps
                    // the scale, so 10.0m shows as "10.0".
                    return ValueInCarbs.Value.ToString() + " " + MylifeTranslation.UI_Unit_gCarb + "/" + MylifeTranslation.UI_Unit_U;
                }
            }
        }
    }
}

using Valrolin.altevo.Apps.Resources.Constants;
using Valrolin.altevo.Apps.Services.Storage.ORM;
using Valrolin.altevo.Apps.UI.Converters;
using Valrolin.altevo.Apps.Resources.AppLanguage;


namespace Valrolin.altevo.Apps.UI.Core.Models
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
                    return AltevoTranslation.UI_NotSet;
                }
                else
                {
                    return ValueInCarbs.Value.ToString() + " " + AltevoTranslation.UI_Unit_gCarb + "/" + AltevoTranslation.UI_Unit_U;
                }
            }
        }
    }
}

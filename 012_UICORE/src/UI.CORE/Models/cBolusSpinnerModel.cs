using Valrolin.altevo.Apps.Resources.Constants;
using Valrolin.altevo.Apps.Services.Storage.ORM;
using Valrolin.altevo.Apps.UI.Converters;
using Valrolin.altevo.Apps.Services.UIService.Entities;
using Valrolin.altevo.Apps.Resources.AppLanguage;


namespace Valrolin.altevo.Apps.UI.Core.Models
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
                    return AltevoTranslation.UI_NotSet;
                }
                else
                {
                    return ValueInUnits.Value.ToString() + " " + AltevoTranslation.InsulinUnit;
                }
            }
        }
    }
}

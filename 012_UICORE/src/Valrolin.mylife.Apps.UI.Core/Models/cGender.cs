/*
 * Pairs an eGender with its translated label for selection lists. DisplayName is worked out from
 * the current Gender on every read.
 */
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Resources.AppLanguage;


namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cGender
    {
        #region properties
        public eGender Gender { get; set; }

        public string DisplayName { 
            get 
            {
                switch (Gender) {
                    case eGender.NotSpecified:
                        return MylifeTranslation.UI_NotSet;
                    case eGender.Female:
                        return MylifeTranslation.UI_Female;
                    case eGender.Male:
                        return MylifeTranslation.UI_Male;
                    default:
                        // An unmapped value yields a single space instead of throwing, unlike the
                        // diabetes type and therapy type models.
                        return " ";
                }
            }
        }
        #endregion

        #region construction
        public cGender(eGender peGender)
        {
            Gender = peGender;
        }
        #endregion    
    }                
}

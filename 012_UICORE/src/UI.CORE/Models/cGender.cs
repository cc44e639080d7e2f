using Valrolin.altevo.Apps.Services.Storage.ORM;
using Valrolin.altevo.Apps.Resources.Constants;
using Valrolin.altevo.Apps.Resources.AppLanguage;


namespace Valrolin.altevo.Apps.UI.Core.Models
{
    public class cGender
    {
        #region properties
        public eGender Gender { get; set; }

        public string DisplayName { 
            get 
            {
                switch (Gender) {
                    case eGender.UNDEFINED:
                        return AltevoTranslation.UI_NotSet;
                    case eGender.FEMALE:
                        return AltevoTranslation.UI_Female;
                    case eGender.MALE:
                        return AltevoTranslation.UI_Male;
                    default:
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

/*
 * Turns an eGender into display text: Female and Male come from MylifeTranslation, NotSpecified
 * gives a single space, and a value outside these three cases returns null.
 */
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.Resources.Constants
{
    public static class eGenderExtensions
    {
        public static string DisplayName(this eGender value)
        {
            string rtn = null;
            switch (value)
            {
                case eGender.NotSpecified:
                    rtn = " ";
                    break;
                case eGender.Female:
                    rtn = MylifeTranslation.UI_Female;
                    break;
                case eGender.Male:
                    rtn = MylifeTranslation.UI_Male;
                    break;
            }
            return rtn;
        }
    }
}

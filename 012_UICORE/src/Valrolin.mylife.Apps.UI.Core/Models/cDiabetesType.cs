/*
 * Wraps one eDiabetesType for a picker and maps each of the five handled values to its translated
 * label. Equals and GetHashCode both depend only on DiabetesType. Two separate instances with the
 * same type therefore match in lookups such as Contains or IndexOf, so a list can find the entry
 * for a stored type.
 */
using System;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Resources.AppLanguage;


namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cDiabetesTypeSpinnerModel
    {
        public cDiabetesTypeSpinnerModel(eDiabetesType peDiabetesType)
        {
            DiabetesType = peDiabetesType;
        }

        public eDiabetesType DiabetesType { get; set; }

        public string DisplayName
        {
            get
            {
                if (DiabetesType == eDiabetesType.NotSpecified)
                {
                    return MylifeTranslation.UI_NotSet;
                }
                else if (DiabetesType == eDiabetesType.Gestation)
                {
                    return MylifeTranslation.UI_Gestation;
                }
                else if (DiabetesType == eDiabetesType.Other)
                {
                    return MylifeTranslation.UI_Other;
                }
                else if (DiabetesType == eDiabetesType.Type1)
                {
                    return MylifeTranslation.UI_Type1;
                }
                else if (DiabetesType == eDiabetesType.Type2)
                {
                    return MylifeTranslation.UI_Type2;
                }
                else
                {
                    // Any other enum value, including an integer cast to eDiabetesType, throws
                    // when the label is read, not when the object is constructed.
                    throw new Exception(DiabetesType.ToString() + " is not known in cDiabetesTypeSpinnerModel");
                }
            }
        }

        public override bool Equals (object poObj)
        {
            cDiabetesTypeSpinnerModel loOther = poObj as cDiabetesTypeSpinnerModel;
            // Null and objects that are not cDiabetesTypeSpinnerModel fall through to false.
            if (loOther != null)
            {
                return DiabetesType.Equals(loOther.DiabetesType);
            }
            return false;
        }

        public override int GetHashCode ()
        {
            // Hashes the same field that Equals compares, so equal entries produce equal hash
            // codes.
            return DiabetesType.GetHashCode ();
        }
    }
}

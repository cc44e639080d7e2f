using System;
using Valrolin.altevo.Apps.Resources.Constants;
using Valrolin.altevo.Apps.Resources.AppLanguage;


namespace Valrolin.altevo.Apps.UI.Core.Models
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
                if (DiabetesType == eDiabetesType.UNDEFINED)
                {
                    return AltevoTranslation.UI_NotSet;
                }
                else if (DiabetesType == eDiabetesType.GESTATION)
                {
                    return AltevoTranslation.UI_Gestation;
                }
                else if (DiabetesType == eDiabetesType.OTHER)
                {
                    return AltevoTranslation.UI_Other;
                }
                else if (DiabetesType == eDiabetesType.TYPE1)
                {
                    return AltevoTranslation.UI_Type1;
                }
                else if (DiabetesType == eDiabetesType.TYPE2)
                {
                    return AltevoTranslation.UI_Type2;
                }
                else
                {
                    throw new Exception(DiabetesType.ToString() + " is not known in cDiabetesTypeSpinnerModel");
                }
            }
        }

        public override bool Equals (object poObj)
        {
            cDiabetesTypeSpinnerModel loOther = poObj as cDiabetesTypeSpinnerModel;
            if (loOther != null)
            {
                return DiabetesType.Equals(loOther.DiabetesType);
            }
            return false;
        }

        public override int GetHashCode ()
        {
            return DiabetesType.GetHashCode ();
        }
    }
}

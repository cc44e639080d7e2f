using System;
using Valrolin.altevo.Apps.Resources.Constants;
using Valrolin.altevo.Apps.Resources.AppLanguage;


namespace Valrolin.altevo.Apps.UI.Core.Models
{
    public class cTherapyTypeSpinnerModel
    {
        public cTherapyTypeSpinnerModel(eDiabetesTherapyType peDiabetesType)
        {
            TherapyType = peDiabetesType;
        }

        public eDiabetesTherapyType TherapyType { get; set; }

        public string DisplayName
        {
            get
            {
                if (TherapyType == eDiabetesTherapyType.UNDEFINED)
                {
                    return AltevoTranslation.UI_NotSet;
                }
                else if (TherapyType == eDiabetesTherapyType.PUMP)
                {
                    return AltevoTranslation.UI_PumpCSII;
                }
                else if (TherapyType == eDiabetesTherapyType.PENS)
                {
                    return AltevoTranslation.UI_PenMDI;
                }
                else
                {
                    throw new Exception(TherapyType.ToString() + " is not known in cTherapyTypeSpinnerModel");
                }
            }
        }

        public override bool Equals (object poObj)
        {
            cTherapyTypeSpinnerModel loOther = poObj as cTherapyTypeSpinnerModel;
            if (loOther != null)
            {
                return TherapyType.Equals (loOther.TherapyType);
            }
            return false;
        }

        public override int GetHashCode ()
        {
            return TherapyType.GetHashCode ();
        }
    }
}

/*
 * Wraps one eDiabetesTherapyType for a picker together with its translated label. Equals and
 * GetHashCode depend only on TherapyType, so a list can find the entry that matches a stored
 * therapy type with Contains or IndexOf.
 */
using System;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Resources.AppLanguage;


namespace Valrolin.mylife.Apps.UI.Core.Models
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
                if (TherapyType == eDiabetesTherapyType.NotSpecified)
                {
                    return MylifeTranslation.UI_NotSet;
                }
                else if (TherapyType == eDiabetesTherapyType.CSII)
                {
                    return MylifeTranslation.UI_PumpCSII;
                }
                else if (TherapyType == eDiabetesTherapyType.MDI)
                {
                    return MylifeTranslation.UI_PenMDI;
                }
                else
                {
                    // Any other enum value throws when DisplayName is read. A value added to the
                    // enum therefore needs its own branch here before it can be shown.
                    throw new Exception(TherapyType.ToString() + " is not known in cTherapyTypeSpinnerModel");
                }
            }
        }

        public override bool Equals (object poObj)
        {
            cTherapyTypeSpinnerModel loOther = poObj as cTherapyTypeSpinnerModel;
            // Null and objects of other types return false.
            if (loOther != null)
            {
                return TherapyType.Equals (loOther.TherapyType);
            }
            return false;
        }

        public override int GetHashCode ()
        {
            // Uses the same field as Equals, so equal entries hash alike.
            return TherapyType.GetHashCode ();
        }
    }
}

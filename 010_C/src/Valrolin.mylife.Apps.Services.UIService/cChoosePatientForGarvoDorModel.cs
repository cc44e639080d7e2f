/*
 * Bundles a pump serial number with two app profiles in one mutable object. The constructor fills
 * all three properties, and the setters allow later changes.
 */
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.UIService
{
    public class cChoosePatientForGarvoDorModel
    {
        /// <summary>
        /// No argument is checked, so a null serial number or null profile is stored as given.
        /// </summary>
        public cChoosePatientForGarvoDorModel(string ptSerialNumberPump, cAppProfile poProfile1, cAppProfile poProfile2)
        {
            SerialNumber = ptSerialNumberPump;
            Profile1 = poProfile1;
            Profile2 = poProfile2;
        }

        public string SerialNumber
        {
            get;
            set;
        }

        public cAppProfile Profile1
        {
            get;
            set;
        }

        public cAppProfile Profile2
        {
            get;
            set;
        }
    }
}

/*
 * Country entry for a list, built directly from an id and a name or from a cDistributor's Id and
 * Country. Equality is decided by Id alone, so two entries with the same Id but different names
 * compare equal.
 */
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.UI.Core.ViewModels;


namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cCountry : cViewModelBase
    {
        private string mtCountry;
        private string mtDisplayName;

        public cCountry(int piID, string ptCountry)
        {
            Id = piID;
            // Writes the backing field directly, so no change notification is raised during
            // construction.
            mtCountry = ptCountry;
        }

        public cCountry(cDistributor poDistributor)
                : this(poDistributor.Id, poDistributor.Country)
        {
        }

        public override bool Equals (object poOtherCountry)
        {
            cCountry loCountry = poOtherCountry as cCountry;
            // Null and objects that are not cCountry are never equal to this entry.
            if (loCountry == null) {
                return false;
            } else {
                return loCountry.Id == Id;
            }
        }

        public string Country
        {
            get { return mtCountry; }
            set { SetProperty(ref mtCountry, value); }
        }

        public int Id { get; set; }


        public string DisplayName {
            get {
                return Country;
            }
            set { SetProperty(ref mtDisplayName, value); }
        }
    }
}

/*
 * A named statistic value held as text, with an id fixed in the constructor; Name and Value go
 * through the base class's SetProperty and can be replaced later, Id cannot.
 */
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cStatisticModel : cViewModelBase
    {
        private string mtName;
        private string mtValue;

        public cStatisticModel(string ptName, string ptValue, string ptId)
        {
            this.Name = ptName;
            this.Value = ptValue;
            this.Id = ptId;
        }

        public string Id { get; private set; }

        public string Name
        {
            get { return mtName; }
            set { SetProperty(ref mtName, value); }
        }

        public string Value
        {
            get { return mtValue; }
            set { SetProperty(ref mtValue, value); }
        }
    }
}

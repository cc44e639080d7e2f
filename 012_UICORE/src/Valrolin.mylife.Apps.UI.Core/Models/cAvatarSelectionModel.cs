/*
 * Selectable avatar image entry for binding. Each set of IsItemSelected raises a change
 * notification, even when the value is unchanged, while ImagePath raises none.
 */
using MvvmCross.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cAvatarSelectionModel : MvxNotifyPropertyChanged
    {
        private bool mbIsItemSelected;

        public cAvatarSelectionModel(string ptImagePath, bool pbIsItemSelected)
        {
            this.ImagePath = ptImagePath;
            this.IsItemSelected = pbIsItemSelected;
        }

        public bool IsItemSelected
        {
            get { return mbIsItemSelected; }
            set { mbIsItemSelected = value; RaisePropertyChanged(() => IsItemSelected); }
        }

        public string ImagePath { get; set; }
    }
}

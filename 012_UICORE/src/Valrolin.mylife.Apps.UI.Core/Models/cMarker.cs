/*
 * Bindable entry for a selectable marker, holding an image path, a name and a selection flag. The
 * constructor sets Id from the enum's integer value, then assigns the other properties through
 * their setters, so each one raises its change notification. Id is a plain auto-property, and
 * setting Marker afterwards does not update it.
 */
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cMarker : cViewModelBase
    {
        #region declaration
        private eMarker meMarker;
        private string mtImagePath;
        private string mtMarkerName;
        private bool bIsItemSelected;
        #endregion

        #region construction
        public cMarker(eMarker peMarker, string ptImagePath, string ptMarkerName, bool pbItemSelected)
        {
            this.Id = (int)peMarker;
            this.IsItemSelected = pbItemSelected;
            this.ImagePath = ptImagePath;
            this.MarkerName = ptMarkerName;
            Marker = peMarker;
        }
        #endregion

        public eMarker Marker
        {
            get { return meMarker; }
            set 
            { 
                meMarker = value;
                // Raises the notification on every assignment, even when the value is equal to the
                // stored one.
                RaisePropertyChanged(() => Marker);
            }
        }

        public int Id { get; set; }

        public string ImagePath
        {
            get { return mtImagePath; }
            set { SetProperty(ref mtImagePath, value); }
        }

        public string MarkerName
        {
            get { return mtMarkerName; }
            set { SetProperty(ref mtMarkerName, value); }
        }

        public bool IsItemSelected
        {
            get { return bIsItemSelected; }
            set { SetProperty(ref bIsItemSelected, value); }
        }
    }
}

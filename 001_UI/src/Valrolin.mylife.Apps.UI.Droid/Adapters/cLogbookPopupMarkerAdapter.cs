using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Widget;

using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Droid.Adapters
{
    /// <summary>
    /// The markers of a logbook event in its info popup (each row a text view), by the names the marker selection gives them.
    /// </summary>
    public class cLogbookPopupMarkerAdapter : ArrayAdapter<string>
    {
        public cLogbookPopupMarkerAdapter(Context poContext, int piResource, List<eMarker> pcolMarkers)
            : base(poContext, piResource, 0, GetMarkerNames(pcolMarkers))
        {
        }

        private static List<string> GetMarkerNames(List<eMarker> pcolMarkers)
        {
            var lcolMarkers = new cMarkersViewModel(Mvx.Resolve<IMvxMessenger>()).Markers;
            return pcolMarkers.Select(leMarker => lcolMarkers.First(loMarker => loMarker.Marker == leMarker).MarkerName).ToList();
        }
    }
}

/*
 * Listens to a Telerik selection behaviour. When a row becomes selected, it takes that row's item
 * from the adapter. If the item is a cTestEventModel whose event has an info button, it shows the
 * event's info popup on the activity's UI thread through the dialog service.
 */
using Android.App;
using Android.Support.V7.Widget;

using Com.Telerik.Widget.List;

using MvvmCross.Platform;

using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Droid.Fragments;
using Valrolin.mylife.Apps.UI.Droid.Services;

namespace Valrolin.mylife.Apps.UI.Droid.Listener
{
    /// <summary>
    /// A logbook event selected in the list shows its info popup (notes, markers, additional information) if it has one.
    /// </summary>
    public class cLogbookSelectionListener : Java.Lang.Object, SelectionBehavior.ISelectionChangedListener
    {
        private Activity moActivity;
        private SelectionBehavior moSelectionBehavior;
        /// <summary>
        /// The adapter must be a Telerik ListViewAdapter, because OnItemIsSelectedChanged casts it
        /// to one.
        /// </summary>
        private RecyclerView.Adapter moAdapter;

        public cLogbookSelectionListener(Activity poActivity, SelectionBehavior poSelectionBehavior, RecyclerView.Adapter poAdapter)
        {
            moActivity = poActivity;
            moSelectionBehavior = poSelectionBehavior;
            moAdapter = poAdapter;
        }

        public void OnItemIsSelectedChanged(int piPosition, bool pbNewValue)
        {
            // A deselection gives null, and so does an item that is not a cTestEventModel. In both
            // cases no popup is shown.
            var loItem = pbNewValue ? ((ListViewAdapter)moAdapter).GetItem(piPosition) as cTestEventModel : null;
            if (loItem != null && loItem.Event.HasInfoButton)
            {
                moActivity.RunOnUiThread(() => ((cDroidDialogService)Mvx.Resolve<iUIDialogService>()).ShowaLogbookInfoPopup(loItem.Event));
            }
        }
    }
}

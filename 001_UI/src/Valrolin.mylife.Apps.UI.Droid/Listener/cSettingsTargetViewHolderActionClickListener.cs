/*
 * Handles clicks on both swipe buttons of a target-list row, using the holder, segment, swipe
 * behaviour and adapter given at bind time. A click on action2 removes the segment from the
 * adapter, and every click then ends the swipe execution.
 */
using Android.Views;

using Com.Telerik.Widget.List;

using Valrolin.mylife.Apps.UI.Droid.Adapters;
using Valrolin.mylife.Apps.UI.Droid.Fragments;

namespace Valrolin.mylife.Apps.UI.Droid.Listener
{
    /// <summary>
    /// The actions of a swiped time segment in a target list: delete removes the segment; both close the swipe.
    /// </summary>
    public class cSettingsTargetViewHolderActionClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private SwipeActionsThresholdsViewHolder moViewHolder;
        private Model.cTargetSegmentJava moItem;
        private SwipeActionsBehavior moSwipeActionBehavior;
        private cSettingsTargeAdapter moAdapter;

        public cSettingsTargetViewHolderActionClickListener(SwipeActionsThresholdsViewHolder poViewHolder, Model.cTargetSegmentJava poItem,
            SwipeActionsBehavior poSwipeActionBehavior, cSettingsTargeAdapter poAdapter)
        {
            moViewHolder = poViewHolder;
            moItem = poItem;
            moSwipeActionBehavior = poSwipeActionBehavior;
            moAdapter = poAdapter;
        }

        public void OnClick(View poView)
        {
            // This is a reference comparison with the holder's action2 button. A click on action1
            // only closes the swipe.
            if (poView == moViewHolder.action2)
            {
                moAdapter.Remove(moItem);
            }
            // This runs after any removal, so the swipe closes whether or not the segment was
            // deleted.
            moSwipeActionBehavior.EndExecute();
        }
    }
}

/*
 * Shows target segments (cTargetSegmentJava) in a Telerik list view with swipe actions. It
 * inflates one layout for each row and another for the swipe content. The caller supplies the
 * delete function, which is keyed by the item's Id. After a successful delete, the adapter
 * rebuilds its whole list from the timeslots in the returned result rather than removing a single
 * row. The swipe content wires both action buttons to click listeners that receive the item, the
 * swipe behavior and the adapter itself.
 */
using Android.Views;
using Com.Telerik.Widget.List;
using System;
using System.Collections;
using Valrolin.mylife.Apps.UI.Core;
using Valrolin.mylife.Apps.UI.Droid.Fragments;
using Valrolin.mylife.Apps.UI.Droid.Helper;
using Valrolin.mylife.Apps.UI.Droid.ViewHolder;

namespace Valrolin.mylife.Apps.UI.Droid.Adapters
{
    public class cSettingsTargeAdapter : ListViewDataSourceAdapter
    {
        private SwipeActionsBehavior moSwipeActionBehavior;
        /// <summary>
        /// The same list is passed to the base constructor. Remove clears and refills it together
        /// with the base Items, so both hold the converted timeslots.
        /// </summary>
        private IList mcolItems;

        /// <summary>
        /// Deletes the item on the viewmodel. It must be set from outside.
        /// </summary>
        private Func<Guid, cResult> moDeleteOnViewmodel;
        public cSettingsTargeAdapter(IList pcolItems, SwipeActionsBehavior pcolSwipeActionBehavior, Func<Guid, cResult> poDeleteOnViewmodel) : base(pcolItems)
        {
            moSwipeActionBehavior = pcolSwipeActionBehavior;
            mcolItems = pcolItems;
            moDeleteOnViewmodel = poDeleteOnViewmodel;
        }

        public override ListViewHolder OnCreateItemViewHolder(ViewGroup poViewGroup, int piPosition)
        {
            // With attachToRoot set to false, the list view attaches the row itself, and the
            // parent only supplies layout parameters.
            View view = LayoutInflater.From(poViewGroup.Context).Inflate(Resource.Layout.SettingsTargetItem, poViewGroup, false);
            cTargetItemCustomViewHolder viewholder = new cTargetItemCustomViewHolder(view);
            return viewholder;
        }

        public override void OnBindItemViewHolder(ListViewHolder poListViewHolder, Java.Lang.Object poListItemObject)
        {
            cTargetItemCustomViewHolder viewholder = (cTargetItemCustomViewHolder)poListViewHolder;
            Model.cTargetSegmentJava item = (Model.cTargetSegmentJava)poListItemObject;

            viewholder.SettingTargetFormattedTimeSpan.Text = item.FormattedtimeSpan;
            viewholder.SettingsTargetValue.Text = item.Value.ToString();
        }

        public override bool Remove(Java.Lang.Object poRemovedObject)
        {
            //Delete on viewmodel
            cResult loResult = moDeleteOnViewmodel(((Model.cTargetSegmentJava)poRemovedObject).Id);

            //if delete seccessful, update the ui.
            if (loResult.IsSuccessful)
            {
                //Remove item in base
                Items.Clear();
                // Both lists are emptied and refilled from the result, so the view shows exactly
                // what the viewmodel returned. For example, with 3 segments and one deleted, a
                // result holding 2 timeslots leaves 2 rows.
                mcolItems.Clear();
                foreach (iTimeslotValidateable loTimeslot in loResult.Timeslots)
                {
                    Model.cTargetSegmentJava loTarget = loTimeslot.ToJavaObject();
                    Add(loTarget);
                    mcolItems.Add(loTarget);
                }
                // A full refresh is used because the whole list has been replaced and any row's
                // position may have changed.
                NotifyDataSetChanged();
            }

            // On failure neither list is touched and false is returned.
            return loResult.IsSuccessful;
        }

        public override ListViewHolder OnCreateSwipeContentHolder(ViewGroup poViewGroup)
        {
            View view = LayoutInflater.From(poViewGroup.Context).Inflate(Resource.Layout.swipe_target_content_layout, poViewGroup, false);
            SwipeActionsThresholdsViewHolder viewHolder = new SwipeActionsThresholdsViewHolder(view);
            return viewHolder;
        }

        public override void OnBindSwipeContentHolder(ListViewHolder poViewHolder, int piPosition)
        {
            Model.cTargetSegmentJava loObj = (Model.cTargetSegmentJava)GetItem(piPosition);
            SwipeActionsThresholdsViewHolder viewHolder = (SwipeActionsThresholdsViewHolder)poViewHolder;
            // Each action button gets its own listener, built from this holder, the item at this
            // position, the swipe behavior and this adapter.
            viewHolder.action1.SetOnClickListener(new Listener.cSettingsTargetViewHolderActionClickListener(viewHolder, (Model.cTargetSegmentJava)GetItem(piPosition), moSwipeActionBehavior, this));
            viewHolder.action2.SetOnClickListener(new Listener.cSettingsTargetViewHolderActionClickListener(viewHolder, (Model.cTargetSegmentJava)GetItem(piPosition), moSwipeActionBehavior, this));
        }
    }
}

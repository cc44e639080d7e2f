/*
 * Feeds the logbook's Telerik list view from a list of cTestEventModel items. It has three kinds
 * of rows: event rows, day headers built from string group keys, and swipe content with two action
 * buttons. The list calls each Create method to inflate a layout and wrap it in a view holder,
 * then calls the matching Bind method to fill that holder for a position. Holders are recycled, so
 * every bind sets each field that can differ between items. The view model and the swipe behaviour
 * come from the constructor and are handed to every swipe action listener.
 */
using System.Collections.Generic;

using Android.Views;

using Com.Telerik.Widget.List;

using MvvmCross.Platform;

using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Droid.Fragments;
using Valrolin.mylife.Apps.UI.Droid.Helper;
using Valrolin.mylife.Apps.UI.Droid.Services;

namespace Valrolin.mylife.Apps.UI.Droid.Adapters
{
    /// <summary>
    /// The logbook's list: the events under a header of their day, an info button for the events with notes, markers
    /// or additional information, and the delete action of a swiped event.
    /// </summary>
    public class cLogbookEventListAdapater : ListViewDataSourceAdapter
    {
        public cLogbookViewModel viewModel;
        private SwipeActionsBehavior moSwipeActionBehavior;

        /// <summary>
        /// The list goes to the base adapter, which GetItem and the bind callbacks index into.
        /// Every item must be a cTestEventModel, because the bind and swipe methods cast to it.
        /// </summary>
        public cLogbookEventListAdapater(cLogbookViewModel poViewModel, List<cTestEventModel> pcolItems, SwipeActionsBehavior poSwipeActionBehavior) : base(pcolItems)
        {
            viewModel = poViewModel;
            moSwipeActionBehavior = poSwipeActionBehavior;
        }

        public override ListViewHolder OnCreateItemViewHolder(ViewGroup poViewGroup, int piViewType)
        {
            // attachToRoot is false because the list view adds the row to its parent itself. The
            // parent is passed only for the layout parameters.
            View loView = LayoutInflater.From(poViewGroup.Context).Inflate(Resource.Layout.clogbook_item_template, poViewGroup, false);
            var loViewHolder = new SwipeToExecuteCustomViewHolder(loView);
            // The handler is added once per holder, not per bind, so recycling never stacks
            // handlers. It reads the event from the button's Tag, so it shows whichever item was
            // bound last. The cast holds only while Setup registers cDroidDialogService for
            // iUIDialogService.
            loViewHolder.btnInfo.Click += (s, args) =>
                ((cDroidDialogService)Mvx.Resolve<iUIDialogService>()).ShowaLogbookInfoPopup(((cTestEventModel)((View)s).Tag).Event);
            return loViewHolder;
        }

        public override void OnBindItemViewHolder(ListViewHolder poListViewHolder, Java.Lang.Object poListItemObject)
        {
            var loViewHolder = (SwipeToExecuteCustomViewHolder)poListViewHolder;
            var loItem = (cTestEventModel)poListItemObject;

            loViewHolder.txtTime.Text = loItem.Title;
            loViewHolder.txtValue.Text = loItem.Text;
            // GetBitmapFromAssets gives null for a missing or unreadable asset, which leaves the
            // icon empty.
            loViewHolder.imgIcon.SetImageBitmap(new cImageFromFileSystem().GetBitmapFromAssets(loItem.Event.EventIconPath));
            // The Tag is refreshed on every bind because the click handler added in
            // OnCreateItemViewHolder reads the item from it.
            loViewHolder.btnInfo.Tag = loItem;
            // Both branches are set so that a recycled holder does not keep the visibility of its
            // previous item. Gone also frees the button's space.
            loViewHolder.btnInfo.Visibility = loItem.Event.HasInfoButton ? ViewStates.Visible : ViewStates.Gone;
        }

        public override ListViewHolder OnCreateGroupViewHolder(ViewGroup poViewGroup, int piViewType)
        {
            View loView = LayoutInflater.From(poViewGroup.Context).Inflate(Resource.Layout.logbook_list_view_group_header, poViewGroup, false);
            return new GroupItemViewHolder(loView);
        }

        /// <summary>
        /// Group keys must be strings, and they are shown as the header text.
        /// </summary>
        public override void OnBindGroupViewHolder(ListViewHolder poListViewHolder, Java.Lang.Object poGroupKey)
        {
            ((GroupItemViewHolder)poListViewHolder).txtGroupHeader.Text = (string)poGroupKey;
        }

        public override ListViewHolder OnCreateSwipeContentHolder(ViewGroup poViewGroup)
        {
            View loView = LayoutInflater.From(poViewGroup.Context).Inflate(Resource.Layout.example_list_swipe_actions_buttons, poViewGroup, false);
            return new SwipeActionsThresholdsViewHolder(loView);
        }

        public override void OnBindSwipeContentHolder(ListViewHolder poViewHolder, int piPosition)
        {
            var loViewHolder = (SwipeActionsThresholdsViewHolder)poViewHolder;
            var loItem = (cTestEventModel)GetItem(piPosition);
            // New listeners are set on each bind and replace the earlier ones, so they always
            // carry the item at this position. Both buttons get the same arguments.
            loViewHolder.action1.SetOnClickListener(new ViewHolderActionClickListener(loViewHolder, loItem, moSwipeActionBehavior, this, viewModel));
            loViewHolder.action2.SetOnClickListener(new ViewHolderActionClickListener(loViewHolder, loItem, moSwipeActionBehavior, this, viewModel));
        }
    }
}

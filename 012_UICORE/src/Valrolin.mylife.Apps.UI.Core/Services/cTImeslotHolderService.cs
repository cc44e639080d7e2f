/*
 * Holds timeslot items in memory and tracks, through HasChanged, whether the set was edited since
 * the last Reset. Add, AddRange, Change and Remove set the flag.
 * RefreshCollectionWithoutFlagChange replaces the contents without touching it, for loading data
 * that is not an edit. All returns a copy of the list, and Get returns the result of
 * GetCloneNewEndTime rather than the held instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Resources.Constants;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public class cTImeslotHolderService : iTimeslotValidateableDataHolder
    {
        /// <summary>
        /// Holds the timeslot items.
        /// </summary>
        private List<iTimeslotValidateable> mcolItems;

        private bool lbHasChanged = false;

        public void Add(iTimeslotValidateable poNewItem)
        {
            if (mcolItems == null)
            {
                mcolItems = new List<iTimeslotValidateable>();
            }
            this.HasChanged = true;
            this.mcolItems.Add(poNewItem);
        }

        public void AddRange(List<iTimeslotValidateable> pcolNewItems)
        {
            if (mcolItems == null)
            {
                mcolItems = new List<iTimeslotValidateable>();
            }
            this.HasChanged = true;
            this.mcolItems.AddRange(new List<iTimeslotValidateable>(pcolNewItems));
        }

        public List<iTimeslotValidateable> All()
        {
            if (mcolItems == null)
            {
                mcolItems = new List<iTimeslotValidateable>();
            }

            // we return a new instance so that callers can iterate while the held collection changes
            List<iTimeslotValidateable> llst = new List<iTimeslotValidateable>();
            llst.AddRange(mcolItems);

            return llst;
        }

        /// <summary>
        /// PLEASE NOTE: This method uses Remove() and Add().
        /// </summary>
        public bool Change(iTimeslotValidateable poChangedObject)
        {
            if (!this.Remove(poChangedObject.Id))
            {
                return false;
            }

            this.HasChanged = true;
            this.Add(poChangedObject);
            return true;
        }

        public void Clear()
        {

            if ((mcolItems == null) ||
                (mcolItems.Any() == false))
            {
                return;
            }

            // Clearing counts as a reset, not an edit. An already empty holder returns early and
            // leaves the flag as it was.
            this.HasChanged = false;
            this.mcolItems.Clear();
        }

        public iTimeslotValidateable Get(Guid poId)
        {
            if ((mcolItems == null) ||
                (mcolItems.Any() == false))
            {
                return null;
            }

            iTimeslotValidateable loItem = mcolItems.Where(x => x.Id == poId).FirstOrDefault();

            if (loItem == null)
            {
                return loItem;
            }

            // Returns what GetCloneNewEndTime yields for the item's own end time instead of the
            // stored object. A missing Id gives null.
            return loItem.GetCloneNewEndTime(loItem.To.Time, false);
        }

        public bool Remove(Guid poId)
        {
            if ((mcolItems == null) ||
                (mcolItems.Any() == false))
            {
                return false;
            }

            // The flag is set even when no item has this Id. In that case FirstOrDefault yields
            // null and List.Remove returns false, unless a null item is held. Only the first match
            // is removed.
            this.HasChanged = true;
            return this.mcolItems.Remove(mcolItems.Where(x => x.Id == poId).FirstOrDefault());
        }

        public void Reset()
        {
            this.HasChanged = false;
        }

        /// <summary>
        /// Set by edits, and cleared by Reset and by Clear when there were items.
        /// </summary>
        public bool HasChanged
        {
            get { return lbHasChanged; }
            private set { lbHasChanged = value; }
        }

        /// <summary>
        /// Replaces all items with the given list, or empties the holder when the list is null or
        /// empty. HasChanged keeps its value.
        /// </summary>
        public void RefreshCollectionWithoutFlagChange(List<iTimeslotValidateable> pcolList)
        {
            if (mcolItems == null)
            {
                mcolItems = new List<iTimeslotValidateable>();
            }
            mcolItems.Clear();
            if((pcolList != null) &&
                (pcolList.Any() == true))
            {
                mcolItems.AddRange(new List<iTimeslotValidateable>(pcolList));
            }
        }
    }
}

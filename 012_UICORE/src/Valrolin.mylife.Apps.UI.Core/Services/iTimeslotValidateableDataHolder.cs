/*
 * Declares a Guid-keyed store of timeslot items with add, change, removal, listing and clearing.
 * It also has a change flag, a reset, and a refresh whose name says it leaves that flag alone.
 */
using System.Collections.Generic;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public interface iTimeslotValidateableDataHolder
    {
        iTimeslotValidateable Get(System.Guid poId);

        void Add(iTimeslotValidateable poNewItem);

        void AddRange(List<iTimeslotValidateable> pcolNewItems);

        bool Remove(System.Guid poId);

        bool Change(iTimeslotValidateable poChangedObject);

        List<iTimeslotValidateable> All();

        void Clear();

        void Reset();
        void RefreshCollectionWithoutFlagChange(List<iTimeslotValidateable> pcolList);

        bool HasChanged { get; }
    }
}

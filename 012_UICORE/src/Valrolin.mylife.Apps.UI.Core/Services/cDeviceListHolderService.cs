/*
 * Keeps an in-memory list of device items for editing, created on first use by whichever method
 * touches it. Items are keyed by DeviceId for removal and replacement and looked up by serial
 * number. Change is built on Remove followed by Add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.UI.Core.Services;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.UIService;


namespace Valrolin.mylife.Apps.UI.Core.Services
{
    /// <summary>
    /// Holds the device list items for editing.
    /// </summary>
    public class cDeviceListHolderService : iDeviceListHolderService
    {
        /// <summary>
        /// Created lazily. All hands out this same instance, so changes made through the returned
        /// list act on the held items.
        /// </summary>
        private List<cSettingsDeviceListItem> mcolItems;

        #region Implementation of iGenricCollectionHolderService<cSettingsDeviceListItem>

        public void Add(cSettingsDeviceListItem poNewItem)
        {
            if (mcolItems == null)
            { 
                mcolItems = new List<cSettingsDeviceListItem>();
            }
            
            this.mcolItems.Add(poNewItem);
        }

        public void AddRange(List<cSettingsDeviceListItem> pcolNewItems)
        {
            if (mcolItems == null)
            {
                mcolItems = new List<cSettingsDeviceListItem>();
            }
            this.mcolItems.AddRange(pcolNewItems);
        }

        public List<cSettingsDeviceListItem> All()
        {
            if (mcolItems == null)
            {
                mcolItems = new List<cSettingsDeviceListItem>();
            }
            return mcolItems;
        }

        /// <summary>
        /// Please note: This method uses Remove() and Add().
        /// </summary>
        public bool Change(cSettingsDeviceListItem poChangedObject)
        {
            if (!this.Remove(poChangedObject.DeviceId))
            {
                return false;
            }
            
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
            
            this.mcolItems.Clear();
        }

        public cSettingsDeviceListItem Get(string ptSerialNumber)
        {
            if ((mcolItems == null) ||
                (mcolItems.Any() == false))
            {
                return null;
            }
            // String.Equals here is ordinal and case-sensitive. The first match wins, and null
            // means no held item has that serial number.
            return mcolItems.Where(x => x.Serialnumber.Equals(ptSerialNumber)).FirstOrDefault();
        }

        public bool Remove(Guid poDeviceId)
        {
            if ((mcolItems == null) ||
                (mcolItems.Any() == false))
            {
                return false;
            }
            
            // RemoveAll drops every item with the id, so duplicates go together. The result only
            // says whether any item was removed.
            Int32 lnCount = this.mcolItems.RemoveAll(delegate(cSettingsDeviceListItem loItem)
                                                     {
                                                        return loItem.DeviceId == poDeviceId;
                                                     });
            return lnCount > 0;
        }

        #endregion Implementation of iGenricCollectionHolderService<cSettingsDeviceListItem>
    }
}

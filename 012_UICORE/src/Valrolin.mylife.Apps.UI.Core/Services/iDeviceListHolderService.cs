/*
 * Declares a store of settings device list items with lookup by serial number, single and bulk
 * adding, removal by device id, change, listing and clearing.
 */
using System;
using System.Collections.Generic;
using Valrolin.mylife.Apps.UI.Core.Models;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
	public interface iDeviceListHolderService
	{
		cSettingsDeviceListItem Get(string ptSerialNumber);

		void Add(cSettingsDeviceListItem poNewItem);

		void AddRange(List<cSettingsDeviceListItem> pcolNewItems);

		bool Remove(Guid poDeviceId);

		bool Change(cSettingsDeviceListItem poChangedObject);

		List<cSettingsDeviceListItem> All();

		void Clear();
	}
}

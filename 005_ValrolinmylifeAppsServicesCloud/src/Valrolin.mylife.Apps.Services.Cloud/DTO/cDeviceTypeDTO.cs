/*
 * Describes a device type by its id, SIDiaryDeviceTypeMappingId, type name, device name and
 * manufacturer, and decides whether two such descriptions match. The comparer looks at data only,
 * so two separate instances with identical fields are equal.
 */
using System;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	public class cDeviceTypeDTO : cDataTransferObjectBase {

		/// <summary>
		/// Device type
		/// </summary>
		[DataMemberAttribute(Name = "DeviceTypeId", IsRequired = true)]
		public int DeviceTypeId { get; set; }

		/// <summary>
		/// SIDiary mapping id
		/// </summary>
		[DataMemberAttribute(Name = "SIDiaryDeviceTypeMappingId", IsRequired = true)]
		public string SIDiaryDeviceTypeMappingId { get; set; }

		/// <summary>
		/// Device type name
		/// </summary>
		[DataMemberAttribute(Name = "Type", IsRequired = true)]
		public string Type { get; set; }

		/// <summary>
		/// Device name
		/// </summary>
		[DataMemberAttribute(Name = "Name", IsRequired = true)]
		public string Name { get; set; }

		/// <summary>
		/// Device name of supplier
		/// </summary>
		[DataMemberAttribute(Name = "Manufacturer", IsRequired = true)]
		public string Manufacturer { get; set; }

		public static bool ObjectsAreEqual(cDeviceTypeDTO poDevice1, cDeviceTypeDTO poDevice2) {
			if (poDevice1 == poDevice2) {
				return true;
			}

			if (poDevice1 == null || poDevice2 == null) {
				return false;
			}

			// The same reference or two nulls count as equal and a single null as unequal;
			// otherwise all five fields must match, with the four strings compared by ordinal
			// equality, so case differences make types unequal.
			return poDevice1.DeviceTypeId == poDevice2.DeviceTypeId &&
						poDevice1.SIDiaryDeviceTypeMappingId == poDevice2.SIDiaryDeviceTypeMappingId &&
						poDevice1.Type == poDevice2.Type &&
						poDevice1.Name == poDevice2.Name &&
						poDevice1.Manufacturer == poDevice2.Manufacturer;
		}
	}
}

/*
 * Extends _1_0.cDeviceDTO with an Active flag and a Version string, both marked as not required,
 * and adds value-equality helpers for single devices and for device arrays. The array helper
 * defers to the single-device check for each position.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	/// <summary>
	/// Device class that represents a device that is linked to a patient
	/// </summary>
	public class cDeviceDTO : _1_0.cDeviceDTO {

		[DataMemberAttribute(Name = "Active", IsRequired = false)]
		public bool Active { get; set; }

		[DataMemberAttribute(Name ="Version", IsRequired = false)]
		public string Version { get; set; }

		public static bool ObjectsAreEqual(cDeviceDTO poDevice1, cDeviceDTO poDevice2) {
			if (poDevice1 == poDevice2) {
				return true;
			}

			if (poDevice1 == null || poDevice2 == null) {
				return false;
			}

			if (poDevice1.AddDate == poDevice2.AddDate &&
					poDevice1.DeviceId == poDevice2.DeviceId &&
					poDevice1.DeviceTypeId == poDevice2.DeviceTypeId &&
					poDevice1.PatientId == poDevice2.PatientId &&
					poDevice1.RemoveDate == poDevice2.RemoveDate &&
					poDevice1.SerialNumber == poDevice2.SerialNumber &&
					poDevice1.Active == poDevice2.Active &&
					poDevice1.Version == poDevice2.Version) {

				// All the plain fields matched, so LastDeviceImportId now decides: both empty is
				// equal, exactly one empty is unequal, otherwise the stored values must match.
				if ((!poDevice1.LastDeviceImportId.HasValue) && (!poDevice2.LastDeviceImportId.HasValue)) {
					return true;
				}

				if (poDevice1.LastDeviceImportId.HasValue != poDevice2.LastDeviceImportId.HasValue) {
					return false;
				}

				return poDevice1.LastDeviceImportId.Value == poDevice2.LastDeviceImportId.Value;
			}

			return false;
		}

		public static bool ObjectsAreEqual(cDeviceDTO[] paDevices1, cDeviceDTO[] paDevices2) {
			if (paDevices1 == paDevices2) {
				return true;
			}

			if (paDevices1 == null || paDevices2 == null) {
				return false;
			}

			// Devices are compared position by position, so two arrays holding the same devices in
			// a different order count as unequal; two nulls or the same array count as equal.
			if (paDevices1.Length != paDevices2.Length) {
				return false;
			}

			for (int liIndex = 0; liIndex < paDevices1.Length; liIndex++) {
				if (!ObjectsAreEqual(paDevices1[liIndex], paDevices2[liIndex])) {
					return false;
				}
			}

			return true;
		}
	}
}

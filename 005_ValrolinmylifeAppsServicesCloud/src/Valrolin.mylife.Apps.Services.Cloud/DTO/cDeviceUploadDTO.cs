/*
 * Extends _1_0.cDeviceUploadDTO with a time delta in seconds, a Version string and a
 * GarvodorSettings15 block, and decides whether two uploads carry the same content. The equality
 * test chains field checks with &&, so it stops at the first mismatch and reaches the nested
 * comparers only when all earlier fields agree.
 */
using System;
using System.Runtime.Serialization;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO {
	public class cDeviceUploadDTO : _1_0.cDeviceUploadDTO	{
		[DataMemberAttribute(Name = "TimeDeltaInSeconds")]
		public Int64 TimeDeltaInSeconds { get; set; }

		[DataMemberAttribute(Name = "Version")]
		public string Version { get; set; }

		[DataMemberAttribute(Name = "GarvodorSettings15")]
		public cGarvodorSettingsDTO15 GarvodorSettings15 { get; set; }

		public static bool ObjectsAreEqual(cDeviceUploadDTO poDeviceUpload1, cDeviceUploadDTO poDeviceUpload2) {
			if (poDeviceUpload1 == poDeviceUpload2) {
				return true;
			}

			if (poDeviceUpload1 == null || poDeviceUpload2 == null) {
				return false;
			}

			// Nested settings go to their own comparers; GarvodorSettings11 and GarvodorSettings15
			// both go through the shared cGarvodorSettingsDTO check, which reads only the common
			// fields, so the counter and sequence fields take no part.
			return poDeviceUpload1.Id == poDeviceUpload2.Id &&
						poDeviceUpload1.DeviceSerialNumber == poDeviceUpload2.DeviceSerialNumber &&
						poDeviceUpload1.ActiveBasalProgramName == poDeviceUpload2.ActiveBasalProgramName &&
						cBasalProgramDTO.ObjectsAreEqual(poDeviceUpload1.BasalPrograms, poDeviceUpload2.BasalPrograms) &&
						poDeviceUpload1.PatientId == poDeviceUpload2.PatientId &&
						poDeviceUpload1.UploadDateTime == poDeviceUpload2.UploadDateTime &&
						poDeviceUpload1.DeviceName == poDeviceUpload2.DeviceName &&
						poDeviceUpload1.DeviceTypeId == poDeviceUpload2.DeviceTypeId &&
						cOmnipodSettingsDTO.ObjectsAreEqual(poDeviceUpload1.OmnipodSettings, poDeviceUpload2.OmnipodSettings) &&
						cGarvodorSettingsDTO.ObjectsAreEqual(poDeviceUpload1.GarvodorSettings11, poDeviceUpload2.GarvodorSettings11) &&
						cGarvodorSettingsDTO15.ObjectsAreEqual(poDeviceUpload1.GarvodorSettings15, poDeviceUpload2.GarvodorSettings15) &&
						poDeviceUpload1.TimeDeltaInSeconds == poDeviceUpload2.TimeDeltaInSeconds &&
						poDeviceUpload1.Version == poDeviceUpload2.Version;
		}
	}
}

/*
 * Extends the base patient record with devices, event types and bolus calculator settings, each
 * kept in a private field. It also supplies a static equality check. The check compares devices,
 * profile and therapy through those types' own helpers, then compares the personal, sync, id and
 * consent fields with ==.
 */
using System;
using Valrolin.mylife.Apps.Services.Cloud.Utils;

namespace Valrolin.mylife.Apps.Services.Cloud.DTO
{
	public class cPatientDTO : _1_0.cPatientDTO
	{
		public static new bool ObjectsAreEqual(cPatientDTO poPatient1, cPatientDTO poPatient2)
		{
			// Same reference, or both null, is equal; exactly one null is not.
			if (Object.ReferenceEquals(poPatient1, poPatient2))
			{
				return true;
			}

			if ((Object.ReferenceEquals(poPatient1, null)) || (Object.ReferenceEquals(poPatient2, null)))
			{
				return false;
			}

            // EventTypes and BoluscalcSettings are not compared, so two patients that differ only
            // there are reported equal. The device comparison runs first, and && skips the rest on
            // a mismatch.
            if (cDeviceDTO.ObjectsAreEqual(poPatient1.Devices, poPatient2.Devices) &&
                    cPatientProfileDTO.ObjectsAreEqual(poPatient1.PatientProfile, poPatient2.PatientProfile) &&
                    cPatientTherapyDTO.ObjectsAreEqual(poPatient1.PatientTherapy, poPatient2.PatientTherapy) &&
                    (poPatient1.DateOfBirth == poPatient2.DateOfBirth) &&
					(poPatient1.EmailAddress == poPatient2.EmailAddress) &&
					(poPatient1.FirstName == poPatient2.FirstName) &&
					(poPatient1.Gender == poPatient2.Gender) &&
					(poPatient1.Height == poPatient2.Height) &&
					(poPatient1.Id == poPatient2.Id) &&
					(poPatient1.LastName == poPatient2.LastName) &&
					(poPatient1.MiddleName == poPatient2.MiddleName) &&
					(poPatient1.Notes == poPatient2.Notes) &&
					(poPatient1.PhoneNumber1 == poPatient2.PhoneNumber1) &&
					(poPatient1.PhoneNumber2 == poPatient2.PhoneNumber2) &&
					(poPatient1.Street == poPatient2.Street) &&
					(poPatient1.Weight == poPatient2.Weight) &&
					(poPatient1.LastClientSyncTimeStamp == poPatient2.LastClientSyncTimeStamp) &&
					(poPatient1.LastServerSyncTimeStamp == poPatient2.LastServerSyncTimeStamp) &&
					(poPatient1.OnlineId == poPatient2.OnlineId) &&
					(poPatient1.OnlineUserId == poPatient2.OnlineUserId) &&
                    (poPatient1.mdtPatientConsentConfirmationDate == poPatient2.mdtPatientConsentConfirmationDate))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Plain wrappers over the private fields: the setter stores the given array reference
		/// without copying it.
		/// </summary>
		public cDeviceDTO[] Devices { get { return maDevices; } set { maDevices = value; } }

		public cEventTypeDTO[] EventTypes { get { return maEventTypes; } set { maEventTypes = value; } }

		public cBoluscalcSettingsDTO BoluscalcSettings { get { return moBoluscalcSettings; } set { moBoluscalcSettings = value; } }

		#region Private Members

		private cDeviceDTO[] maDevices;
		private cEventTypeDTO[] maEventTypes;
		private cBoluscalcSettingsDTO moBoluscalcSettings;

		#endregion
	}
}

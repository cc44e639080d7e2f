/*
 * Carries a request to the UI and the user's answer: ActionKind says which choice is asked for,
 * and the other properties hold the device, owner, patient, port and device type data involved,
 * plus whether the user canceled.
 */
using System;
using System.Collections.Generic;
using NodaTime;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.DeviceImport.Entities;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Models
{
	public class cDeviceImportUiActionEventArgs
	{
		/// <summary>
		/// Members have implicit values 0 to 5 in the order listed, so inserting one shifts the
		/// numbers of those after it.
		/// </summary>
		public enum eActionKind
		{
			SelectOwnerWhenSelectionEmpty,
			SelectOwnerOrAssignNewOwner,
			AssignOwner,
			CorrectImportEventData,
			SelectOtherDeviceTypeForDataImport
            ,SelectGarvoDor
		}

		public cDeviceImportUiActionEventArgs ()
		{
			// Synchron starts true; the other properties keep their type defaults.
			Synchron = true;
		}

		public bool Synchron { get; set; }
		public bool UserCanceledAction { get; set; }
		public string DeviceSerialNo { get; set; }
		public string DeviceMacAddress { get; set; }
		public cDeviceType DeviceType { get; set; }
		public eActionKind ActionKind { get; set; }
		public cDevice Device { get; set; }
		public cDeviceImportData DeviceImportData { get; set; }
		public Duration TimeDifferenceBetweenPcAndDevice { get; set; }
		public Guid DeviceOwnerId { get; set; }
		public Guid SelectedPatientId { get; set; }
		public cDeviceImportDorbetiaDevice SelectedOtherDeviceType { get; set; }
		public int SelectedPortNo { get; set; }
		public string OtherDeviceTypeImageDirectory { get; set; }
		public List<cDeviceImportDorbetiaDevice> OtherDeviceTypes { get; set; }
        public object Data { get; set; }
	}
}

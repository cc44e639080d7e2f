/*
 * Event data for one discovered device: a MAC address text and a serial number, either given
 * directly or derived from the MAC.
 */
using System;
using System.Globalization;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Models.Messages
{
	public class cGarvoDorDiscoveryEventArgs : EventArgs
	{
		private const int INVALID_SERIAL_NUMBER = -1;



		public cGarvoDorDiscoveryEventArgs(string ptMacAddress, int piSerialNumber)
		{
			MacAddress = ptMacAddress;
            SerialNumber = piSerialNumber;
		}

		public cGarvoDorDiscoveryEventArgs(string ptMacAddress) : this(ptMacAddress, GetSerialNumber(ptMacAddress))
		{
		}



		public string MacAddress
		{
			get;
			set;
		}

		public int SerialNumber
		{
			get;
			set;
		}



		/// <summary>
		/// For "EC:2A:F0:00:01:0A" the text after index 9 becomes "00010A", hex 266, giving
		/// 10000266; other prefixes, null or unparsable text give -1.
		/// </summary>
		private static int GetSerialNumber(string ptMacAddress)
		{
			if (ptMacAddress != null && ptMacAddress.StartsWith("EC:2A:F0") &&
			    int.TryParse(ptMacAddress.Substring(9).Replace(":", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var liSerialNumber))
			{
				return 10000000 + liSerialNumber;
			}
			return INVALID_SERIAL_NUMBER;
		}
	}
}

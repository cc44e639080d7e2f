/*
 * Exception type whose single constructor just forwards a message string.
 */
using System;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Exceptions
{
	public class cUnknownDeviceException : Exception
	{
		public cUnknownDeviceException(string ptMessage) : base(ptMessage)
		{
		}
	}
}

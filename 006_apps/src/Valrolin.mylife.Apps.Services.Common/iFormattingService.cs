using System;
namespace Valrolin.mylife.Apps.Services.Common
{
	/// <summary>
	/// Device specific formatting for Date and Time.
	/// </summary>
	public interface iFormattingService
	{	
		string ConvertToDeviceShortDateFormat(DateTime poDateTime);
		string ConvertToDeviceTimeFormat(DateTime poDateTime);
		string ConvertToDeviceDateTimeFormat(DateTime poDateTime);

		/// <summary>
		/// The separator is returned as a string, not a char.
		/// </summary>
		string GetDecimalSeparator();
	}
}

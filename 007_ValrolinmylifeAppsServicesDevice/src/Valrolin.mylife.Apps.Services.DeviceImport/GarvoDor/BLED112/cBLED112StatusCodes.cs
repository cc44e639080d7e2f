namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.BLED112
{
	#region $using section

	#endregion $using section

	public class cBLED112StatusCodes
	{
		public const int BLED112_CONNECTED = 1;
		public const int BLED112_DISCONNECTED = -1;

		/// <summary>
		/// COMMAND_OK and DATA_OK both equal 0, so a zero result cannot tell which check passed.
		/// </summary>
		public const int COMMAND_OK = 0; // Command is executed without erros

		public const int DATA_OK = 0; // Data was received without errors	

		public const int UNENCRYPTED_CONNECTION_OK = 5; // Connection is established but encryption was not successfull

		public const int ENCRYPTED_CONNECTION_OK = 3;

		public const int CONNECTION_LOST = 517; // BLE_EV_CONNECTION_DISCONNECTED | BLE_HW_CONNECTION_TIMEOUT

	}
}

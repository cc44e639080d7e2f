namespace Valrolin.mylife.Apps.Services.DeviceImport
{
    /// <summary>
    /// Signals errors occurred during reading from the device.
    /// </summary>
    public class cDeviceReadException : System.Exception
    {
        /// <summary>
        /// The message is passed to the base exception and becomes its Message.
        /// </summary>
        public cDeviceReadException(string ptErrorMessage) : base(ptErrorMessage)
        {
        }
    }
}

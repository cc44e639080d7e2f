/*
 * Gives the outcome of a request to turn Bluetooth on.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.Models
{
    public enum eEnableBluetoothResult
    {
        Success, BluetoothNotSupported, BluetoothDenied
    }
}

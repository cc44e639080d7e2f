/*
 * Lists the outcomes an import run can end with: success, a blocked start, or connection, version
 * and Bluetooth errors.
 */
namespace Valrolin.mylife.Apps.Services.DeviceImport.Models
{
    public enum eImportResult
    {
        ImportAlreadyRunning,
        ErrorCreatingImporter,
        TimeExceeded,
        Success,
        ImportNotCompleted,
        GarvoDorConnectionError,
        ImportDeviceDataSuccess,
        RunBolusPumpVersionError,
        BluetoothOff // 001_UI cGarvodorImportService: Bluetooth was left off
    }
}

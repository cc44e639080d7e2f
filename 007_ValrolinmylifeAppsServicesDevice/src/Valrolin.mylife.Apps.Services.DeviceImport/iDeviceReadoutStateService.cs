/*
 * Names the steps of a pump readout: connecting, authorizing, then reading the serial number,
 * basal program, events and alerts.
 */
using Valrolin.mylife.Apps.Services.DeviceImport.Models;

namespace Valrolin.mylife.Apps.Services.DeviceImport
{
    public enum eDeviceReadoutStep
    {
        Connecting,
        Disconnecting,
        ReadingVersions,
        GettingPairingKey,
        Authorizing,
        GettingSerialNo,
        ReadBasalProgram,
        ReadEvents,
        ReadAlerts,
        ReadingData
    }
}

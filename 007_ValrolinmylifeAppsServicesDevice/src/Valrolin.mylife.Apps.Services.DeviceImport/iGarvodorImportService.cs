/*
 * Drives pump readout for a patient. This covers enabling Bluetooth, device discovery, version
 * lookup, connecting and disconnecting, and starting a read. It also covers a background readout
 * that returns an import result, plus dialogs for exceeded time and a changed clock.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;

namespace Valrolin.mylife.Apps.Services.DeviceImport
{
    public interface iGarvodorImportService
    {
        Task<bool> StartReading(Guid poPatientId);

        Task<List<string>> DiscoverDevices(Guid poPatientId);
        Task<eEnableBluetoothResult> EnableBluetooth();
        void DisconectPump(Guid poPatientId, bool mbDoNotConnectPump = false);
        Task<cDeviceImporter> GetDeviceImporter(Guid poPatientId);

        Task<bool> CheckPatientsForPump(string ptSelectedSerienNumber, Guid poCurentPatientid);

        Task<bool> ExceededTimeUserActionDialog();

        Task<string> GetGarvoDorVersion(string ptSerialNumber, Guid poPatientId);

        bool IsGarvoDorConnected15();

        Task ShowWarningTimeDialog();
        Task ShowTimeChangedEventDialog(TimeSpan poTimeSpan);

        Task<cImportResult> BackgroundPumpReading(Guid poPatientId);
    }
}

/*
 * Exposes the current import state and the data processor, with an event for state changes.
 */
using System;

namespace Valrolin.mylife.Apps.Services.DeviceImport.Models
{
    public interface iDeviceImportStateNotifier
    {
        eImportState CurrentImportState { get; set; }
        cDeviceImportDataProcessor DeviceImportDataProcessor { get; set; }

        event EventHandler ImportStateChangedEvent;
    }
}

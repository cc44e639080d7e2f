using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.DeviceImport.Models;

namespace Valrolin.mylife.Apps.Services.DeviceImport
{
    public interface iDeviceImportAPI
    {
        /// <summary>
        /// Reads data from the pump and uploads it to the backend.
        /// Only one import may be executed at a time.
        /// </summary>
        Task<cImportResult> ExecuteImportProcedure(Guid poSelectedPatientId);

        /// <summary>
        /// Takes no patient id. Since only one import runs at a time, it applies to the running
        /// one.
        /// </summary>
        void StopImportProcedure();

        event EventHandler<cDeviceImportUiActionEventArgs> UserActionNeededEvent;
        event EventHandler<cDialogMessageEventArgs> ProcessMessageBoxRequestEvent;
    }
}

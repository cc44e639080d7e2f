/*
 * Writes each log entry through a cLogRepository built on the injected storage service, passing
 * the severity as its integer value.
 */
namespace Valrolin.mylife.Apps.Services.Logging
{
    using System;
    using System.Threading.Tasks;
    using Valrolin.mylife.Apps.Resources.Constants;
    using Valrolin.mylife.Apps.Services.Storage;
    using Valrolin.mylife.Apps.Services.Storage.Repository;

    public class cLoggingService :
        aLoggingService
    {
        private iStorageService moStorageService;

        public cLoggingService(iStorageService poStorageService)
        { moStorageService = poStorageService; }

        public override async Task Log(eLogSeverity peSeverity, string ptSource, string ptMessage)
        {
            // A fresh repository per call; only the storage service persists.
            await new cLogRepository(moStorageService).Log((int)peSeverity, ptSource, ptMessage);
        }
    }
}

/*
 * Writes log rows only when their severity passes a threshold kept in the global settings table,
 * so each Log call first reads that setting through a new settings repository built on the stored
 * storage service.
 */
using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Storage.ORM;

namespace Valrolin.mylife.Apps.Services.Storage.Repository
{
    public class cLogRepository : cRepository<cLog, Guid>
    {
        protected iStorageService moStorageService;

        public cLogRepository(iStorageService poService) : base(poService.GetAsyncConnectionSettingsAsync())
        {
            this.moStorageService = poService;
        }

        /// <summary>
        /// Example: with a stored level of 2, severity 3 gives 2 &lt; 3 and returns false without
        /// writing, while severity 2 is inserted; a stored value that is not an integer also blocks
        /// the write, and a missing setting lets every entry through.
        /// </summary>
        public async Task<bool> Log(int piSeverity, string ptSource, string ptMsg)
        {
            var lsKey = cSettingKeys.DBKey(cSettingKeys.GlobalSettings.Integer.LogSeverityLevel);
            var loSetting = await new cSettingsGlobalRepository(this.moStorageService).TryGetByIDUnique(lsKey);
            if (loSetting.Success && (!int.TryParse(loSetting.Result.Value, out int liSeverity) || liSeverity < piSeverity))
            {
                // LOG ENTRY IS NOT BELOW THE CONFIGURED LOGLEVEL
                return false;
            }
            else
            {
                // Reports success only when exactly one row was inserted.
                var liRecords = await ExecuteAsync("INSERT INTO LOG (Severity, Source, Message) VALUES (?,?,?)", piSeverity, ptSource, ptMsg);
                return (liRecords == 1);
            }
        }
    }
}

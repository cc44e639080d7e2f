/*
 * Decides once per patient profile whether the cloud needs a complete sync, by passing the
 * patient's oldest stored event time to the cloud service, guarded by a global flag and a
 * per-patient flag. After a check that did not throw, the patient's flag is cleared. The global
 * flag is also cleared once no other profile still has its flag set, so later calls return false
 * without reaching storage or the cloud.
 */
using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;


namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        public async Task<bool> SetOnlineAccountSettings(cPatient poPatient, string ptAuthToken)
        {
            Guid lPatientId = poPatient.Id;
            Guid lOnlinePatientId = poPatient.OnlineId;

            // The global flag reads false when unset. This return sits outside the try, so the
            // finally block does not run and no flag changes.
            if (!(await moUISettingsService.GetGlobalSetting(cSettingKeys.GlobalSettings.Bool.CheckOldestEventFromVersion153, false))) return false;

            Boolean llFailed = false;
            try
            {
                try
                {
                    // The per-patient flag reads true when unset, so a profile with no stored
                    // value is checked. Every return inside the try still runs the finally block.
                    if (!(await moUISettingsService.GetPatientSetting(cSettingKeys.ProfileSettings.Bool.CheckOldestEventFromVersion153, lPatientId, true))) return false;

                    // Get oldest event timestamp and use it as the timestamp to use with "IsCompleteRequired"
                    DateTime? loOldestEventTimeStamp = await new cEventRepository(moStorageService).GetOldestEventDateTimeUTC(lPatientId);
                    // A patient with no events returns false, yet the finally block still clears
                    // that patient's flag.
                    if (!loOldestEventTimeStamp.HasValue) return false;

                    return await moCloudService.IsCompleteSyncRequired(lOnlinePatientId, loOldestEventTimeStamp.Value, ptAuthToken);
                }
                catch (Exception toEx) { llFailed = true; await cLogger.LogException(this, toEx); return false; }
            }
            finally
            {
                // After an exception both flags stay set, so the check runs again on a later call.
                if (!llFailed)
                {
                    await moUISettingsService.SetPatientSetting(cSettingKeys.ProfileSettings.Bool.CheckOldestEventFromVersion153, lPatientId, false);


                    // This stays true only if no other profile still has its flag set. For
                    // example, if other profile B has no stored value, B reads true, so the global
                    // flag stays on.
                    Boolean llUpdatedNeededForAnyProfile = true;
                    foreach ( var lUserId in await moUIPatientService.GetPatientIds() )
                    {
                        if ( lUserId != lPatientId )
                        {
                            if ( await moUISettingsService.GetPatientSetting(cSettingKeys.ProfileSettings.Bool.CheckOldestEventFromVersion153, lUserId, true) )
                            {
                                llUpdatedNeededForAnyProfile = false;
                                break;
                            }
                        }
                    }

                    if(llUpdatedNeededForAnyProfile)
                        await moUISettingsService.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.CheckOldestEventFromVersion153, false);
                }
            }
        }
    }
}

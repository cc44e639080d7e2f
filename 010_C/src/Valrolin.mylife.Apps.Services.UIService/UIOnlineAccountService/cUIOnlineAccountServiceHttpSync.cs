using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Cloud.FileIO;
using Valrolin.mylife.Apps.Services.Cloud.Transformer;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Archive;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities;
using Valrolin.mylife.Apps.Services.DataImporter.Contracts;
using Valrolin.mylife.Apps.Services.DataImporter.Entities;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.UIService.DataTransporter;
using Valrolin.mylife.Apps.Services.UIService.ServiceLogger;
using Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter;
using Valrolin.mylife.Apps.Services.UIService.UIStorageService;
using Valrolin.mylife.Apps.Services.UIService.UISyncCore.DataTransporter;
using Valrolin.mylife.Apps.Services.UIService.UIValueObject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.AppVersion;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions.Resources;
using Valrolin.mylife.Apps.Services.Cloud.HttpClients;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        public async Task<eAutomaticSyncResult> StartAutomaticSyncInternal(CancellationToken poToken, string ptAuthToken, Guid poPatientId, bool pbGetOnly)
        {
            await moLoggingService.LogDebug(this, "start StartAutomaticSyncInternal");

            poToken.ThrowIfCancellationRequested();

            DateTime                         lo_now                                = DateTime.Now;
            cPatientRepository               lo_rep                                =            new cPatientRepository(moStorageService);
            cEventRepository                 lo_event_rep                 =             new cEventRepository(moStorageService);
            Guid                                 lo_patient_id                     =                poPatientId;
            cPatient                         lo_patient_local          =         (await lo_rep.TryGetByID(poPatientId)).Single();
            DateTime?                        lo_last_server_sync_time_stamp   = lo_patient_local.LastServerSyncTimeStampUTC;
            DateTime?                     lo_last_client_sync_time_stamp    = lo_patient_local.LastClientSyncTimeStampUTC;


            //There can be multiple unsynced appointments for the patient which (before the bug was fixed) are not shown with the lo_event_rep.GetEventsForPatientAsync method
            if (await DoCheckOldestEvent(lo_patient_local, ptAuthToken))
                lo_last_client_sync_time_stamp = null;

            if (lo_patient_local.OnlineId == Guid.Empty)
            {
                lo_patient_local.OnlineId = await this.moCloudService.GetOnlinePatientId(ptAuthToken) ?? Guid.Empty;
            }

            if (lo_patient_local.OnlineId == Guid.Empty)
                return eAutomaticSyncResult.NoOnlineId; //there is no such thing as an online id for this patient, maybe the device is offline

            Guid lo_online_patient_id = lo_patient_local.OnlineId;

            if (pbGetOnly)      //during the download of from the server we do not want to sync to the server afterwards, we only want to create a diff for the server changes
            {
                lo_patient_local.IsSyncRequired = false;
            }

            poToken.ThrowIfCancellationRequested();

            cSyncSessionDTO lo_start_sync_response = await this.moCloudService.StartSynchronizationAsync(lo_online_patient_id, lo_last_server_sync_time_stamp, lo_now.ToUniversalTime(), ptAuthToken);

            if (lo_start_sync_response.Access == eUserAccess.NoAccess)
            {
                string lsUserConst = await moUISettingsService.GetPatientSetting(cSettingKeys.cAccountStoreSettings.String.UserName, poPatientId);
                //if a user with BROWSER rights logs in with the apps, he will get the message that there is no access for the user after he logged into the forum, but not the users own account, but a selected client account
                await moLoggingService.LogDebug(this, "no user rights for user " + lsUserConst + ", online id = " + lo_online_patient_id);

                return eAutomaticSyncResult.CommonSyncError;
            }

            List<string> loServerMonths = cSyncCloudDataTransporter.ExtractChangedMonths(lo_online_patient_id, lo_start_sync_response);

            return await moTransactionService.DoTransactionAsync(
                moStorageService.GetAsyncConnectionHealthAsync(),
                async () =>
                {
                    eSyncProfileResult lo_profileResult = await DoProfileContactData(lo_start_sync_response.PatientProfile, lo_patient_id, ptAuthToken, null, lo_patient_local, null, lo_last_client_sync_time_stamp, eSyncDataTransporterStep.BeforeEventHandling);
                    if (lo_profileResult == eSyncProfileResult.NeedsChoice)
                    {
                        cPatientDTO loLocalPatient = null;
                        lo_patient_local = await this.moStorageService.GetEntityByIDAsync<cPatient, Guid>(lo_patient_id);

                        foreach (cPatientDTO poExchange in cPatientTransformer.Transform(new cPatient[] { lo_patient_local }))
                        {
                            /*during a orm email update with the local (old) email, the dto will have no onlineId, later the local Id will be filled in)*/
                            poExchange.OnlineId = lo_online_patient_id;

                            if (poExchange.OnlineId == lo_start_sync_response.PatientProfile.OnlineId)
                            {
                                loLocalPatient = poExchange;
                                break;
                            }
                        }
                        ChooseOnlineOrLocalProfileToKeep loChoice = new ChooseOnlineOrLocalProfileToKeep(moPatientAlgorithmsService,
                                                                                                         moSimpleEncryptionService, moUIPatientService, moUIDiaryService,
                                                                                                         moCloudService, moEntityDataImporter1_0_Service, moUISettingsService,
                                                                                                         moUIValueFormattingService, moTransactionService, moLoggingService, moApplication
#if ADR_APP || IOS_APP
                                                                                                         , moDeviceMigratorService
#endif
);

                        await loChoice.DoChoice(
                                loLocalPatient,
                                lo_start_sync_response.PatientProfile,
                                lo_start_sync_response.SessionId,
                                lo_patient_local.IsSyncRequired,
                                lo_patient_local,
                                moUISettingsService,
                                 ptAuthToken);

                        switch (loChoice.AfterChoice)
                        {
                            case ChooseOnlineOrLocalProfileToKeep.eAfterChoice.Repeat:
                                lo_profileResult = eSyncProfileResult.NeedsContinuation;
                                break;
                            case ChooseOnlineOrLocalProfileToKeep.eAfterChoice.Cancel:
                                lo_profileResult = eSyncProfileResult.BackToAuthenticate;
                                break;
                            case ChooseOnlineOrLocalProfileToKeep.eAfterChoice.Continue:
                                lo_profileResult = await DoProfileContactData(lo_start_sync_response.PatientProfile, lo_patient_id, ptAuthToken, null, lo_patient_local, null, lo_last_client_sync_time_stamp, eSyncDataTransporterStep.BeforeEventHandling);
                                GlobalListener.SendContext(this.CreateExceptionContext(nameof(DoProfileContactData),
                                                                                       new { PatientId = lo_patient_id },
                                                                                       lo_patient_id));
                                break;
                        }
                    }

                    if (lo_profileResult == eSyncProfileResult.NeedsContinuation)
                    {
                        await moLoggingService.LogDebug(this, "repeat all transactions");
                        return await this.StartAutomaticSyncInternal(poToken, ptAuthToken, lo_patient_id, pbGetOnly);
                    }
                    else if (lo_profileResult == eSyncProfileResult.BackToAuthenticate)
                    {
                        await moLoggingService.LogDebug(this, "repeat all transactions because wrong password/ no patient id for MasterUser found / etc.");
                        return eAutomaticSyncResult.BackToAuthenticate;
                    }
                    else if (lo_profileResult != eSyncProfileResult.Success)
                    {
                        await moLoggingService.LogDebug(this, "aborted, profileResult=" + lo_profileResult);
                        return eAutomaticSyncResult.CommonSyncError;
                    }

                    if ((moUISettingsService.SyncLevel & eSyncLevel.ProfileData) == eSyncLevel.ProfileData)
                    {
                        DateTime lo_createDate = lo_start_sync_response.CreateDateUTC;

                        await moLoggingService.LogDebug(this, lo_createDate.ToString("o") + " = result.CreateDate.ToString(\"o\")");

                        eSyncProfileResult profileResult = await DoProfileContactData(lo_start_sync_response.PatientProfile, lo_patient_id, ptAuthToken, null, lo_patient_local, null, lo_last_client_sync_time_stamp, eSyncDataTransporterStep.AfterEventHandling);
                        if (profileResult == eSyncProfileResult.NeedsContinuation)
                        {
                            return eAutomaticSyncResult.CommonSyncError;
                        }
                        else if (profileResult == eSyncProfileResult.BackToAuthenticate)
                        {
                            return eAutomaticSyncResult.CommonSyncError;
                        }
                        else if (profileResult != eSyncProfileResult.Success)
                        {
                            return eAutomaticSyncResult.CommonSyncError;
                        }

                        if (lo_start_sync_response.PatientProfile.LastEventTimeStampUTC == null)
                            lo_patient_local.LastServerEventTimeStampUTC = null;
                        else
                            lo_patient_local.LastServerEventTimeStampUTC = lo_start_sync_response.PatientProfile.LastEventTimeStampUTC;
                        lo_patient_local.LastClientSyncTimeStampUTC = lo_createDate;
                        lo_patient_local.LastServerSyncTimeStampUTC = lo_start_sync_response.PatientProfile.LastSyncTimeStampUTC;
                        //to avoid defaultvalues for new updates when syncing:
                        ((cRepository<cPatient, Guid>)lo_rep).IsBusinessChange = true;
                        await lo_rep.Update(lo_patient_local);

                        if ((moUISettingsService.SyncLevel & eSyncLevel.ProfileSetting) == eSyncLevel.ProfileSetting)
                        {
                            List<cPatientSettingDTO> lo_settings = new List<cPatientSettingDTO>();
                            // Versionsnummern werden nicht mehr synchronisiert!
                            lo_settings.AddRange(from cPatientSetting lo_s in ((cAppProfile)lo_start_sync_response.PatientProfile.Profile).Settings where lo_s.Key != cSettingKeys.cAppSettings.AppVersion select (cPatientSettingDTO)lo_s);

                            bool lo_hasSetting;
                            cAppProfileRepository lo_ap_rep = new cAppProfileRepository(moStorageService);
                            {
                                //first device data, then incoming changes, so i can store the current version in cPatientSetting based on online changes
                                List<cPatientSetting> lo_deviceSettings = await moUISettingsService.GetAllCurrentPatientSettings(false);
                                // Versionsnummern werden nicht mehr synchronisiert!
                                lo_deviceSettings.RemoveAll(lo_s => lo_s.Key == cSettingKeys.cAppSettings.AppVersion);

                                //order is important, first empty the table, after that the settins for the currently selected patient/licences are also empty and are creted with the new value
                                await lo_ap_rep.UpdateSettings(lo_settings);
                            }


                            {
                                lo_hasSetting = lo_settings?.Exists(lo_s => (lo_s.KeyOf<eSettingKeys>() == eSettingKeys.Patient.IsLicenseConnect)) ?? true;
                                lo_hasSetting = lo_hasSetting && ((bool)lo_settings.Find(lo_s => (eSettingKeys.Patient.GetKey(lo_s.KeyOf<eSettingKeys>()) == eSettingKeys.Patient.IsLicenseConnect)).Value);
                            }

                            //set only licence user dependend(!) settings
                            if (lo_hasSetting)
                            {
                                List<cPatientSetting> lo_ownPatientValues = new List<cPatientSetting>();
                                eSettingLicence[] loKeys = new eSettingLicence[] { (eSettingLicence)eSettingKeys.Licence.RemoteConSessionValidUntilServerUTC, (eSettingLicence)eSettingKeys.Licence.RemoteConSessionSenderHash, (eSettingLicence)eSettingKeys.Licence.RemoteConSessionSenderUserNumber };
                                foreach (eSettingLicence loKey in loKeys)
                                {
                                    cPatientSetting loSetting = await moUISettingsService.GetPatientOwnSetting(eSettingKeys.Licence.GetKey(loKey));
                                    if (loSetting != null)
                                        lo_ownPatientValues.Add(loSetting);
                                }
                                await lo_ap_rep.UpdateSettings(lo_ownPatientValues, true);
                            }

                            lo_ap_rep.Reset();
                        }
                    }

                    if ((moUISettingsService.SyncLevel & eSyncLevel.Events) == eSyncLevel.Events)
                    {
                        foreach (String lo_file_name in loServerMonths ?? new List<string>())
                        {
                            await moLoggingService.LogDebug(this, "Update Month " + lo_file_name);
                            await lo_event_rep.UpdateMonth(lo_file_name);
                        }
                    }

                    return eAutomaticSyncResult.Success;
                }
                );
        }

        public async Task<bool> HasAcceptedTerms2018(params string[] ptLogin)
        {
            try
            {
                return await this.moCloudService.HasAcceptedTerms2018(ptLogin);
            }
            catch (cTechnicalException e)
            {
                if (e.InnerException != null && e.InnerException is System.ServiceModel.EndpointNotFoundException)
                {
                    return false;
                }
                else
                {
                    throw;
                }
            }
        }

        public async Task<bool> SetUsersAcceptedTerms2018(params string[] ptLogin)
        {
            return await this.moCloudService.SetUsersAcceptedTerms2018(ptLogin);
        }

        public async Task RepairPatientProfileNames(Guid poPatientId)
        {
            cPatientRepository lo_patient_rep = new cPatientRepository(this.moStorageService);
            cPatientProfileMappingRepository lo_profile_mapping_rep = new cPatientProfileMappingRepository(this.moStorageService);
            cAppProfileRepository lo_app_profile_rep = new cAppProfileRepository(this.moStorageService);

            cPatient lo_patient = await lo_patient_rep.GetByID(poPatientId);
            String lsName = cUIOnlineAccountService.GetDisplayName(lo_patient);
            Guid? loProfileId = await lo_profile_mapping_rep.GetProfileId(poPatientId);

            if(loProfileId != null)
            {
                await lo_app_profile_rep.UpdateName(loProfileId.Value, lsName);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Common.Entities;
using Valrolin.mylife.Apps.Services.Common.Services;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter;


namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    /// <summary>
    /// Module UI Service
    /// Online account service provides a VM layer and a UI Service layer between the core service layer and the UI (e.g features, etc)
    /// It is used for the User Account and online profile creation and login 
    /// It abstracts the Core related Cloud services
    /// It contains logic that is needed only for Online Account and User Account Data Services
    /// </summary>
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        /// <summary>
        /// Decides which side wins from server file changes and local changes. With no access the
        /// result is NoRights. With server changes only, the local profile is overwritten. With
        /// local changes only, it is sent for READ_WRITE and otherwise NoRights. With both, READ
        /// may only accept the server copy after confirming, and READ_WRITE chooses in a dialog.
        /// With neither, the result is None.
        /// </summary>
        public async Task<eSyncProfileResult> SyncProfileDataAtLoginCheck(cPatientDTO poLocalPatient, cSyncSessionDTO poSyncSessionDTO, bool pbUpdatedSinceLastSync, string ptAuthToken)
        {
            // Only these data files count as profile changes, and they are matched by substring of
            // the file name.
            bool hasFilesWithChanges = poSyncSessionDTO.FilesWithChanges.Any(x => x.Contains("therapy.data") || x.Contains("devices.data") || x.Contains("bolus.data") || x.Contains("eventtypes.data"));
            var updatedSinceLastSync = pbUpdatedSinceLastSync;
            var access = (eUserAccess) poSyncSessionDTO.Access;

            if (access == eUserAccess.NONE)
            {
                return eSyncProfileResult.NoRights;
            }

            if (hasFilesWithChanges && !updatedSinceLastSync)
            {
                await OverrideLocalProfile(poLocalPatient, ptAuthToken);
                return eSyncProfileResult.Server;
            }

            if (!hasFilesWithChanges && updatedSinceLastSync)
            {
                // Send the profile only if the role is physician
                if (access == eUserAccess.READ_WRITE)
                {
                    await moCloudService.SendPatient(poLocalPatient, ptAuthToken);
                    return eSyncProfileResult.Client;
                }

                return eSyncProfileResult.NoRights;
            }


            // With changes on both sides, access values other than READ and READ_WRITE fall
            // through to the exception below.
            if (hasFilesWithChanges && updatedSinceLastSync)
            {
                if (access == eUserAccess.READ)
                {
                    if (await moDialogService.MessageDialogAsync(new cMessageDialogModel(MylifeTranslation.Msg_ReadOnlyAccessForProfile, MessageDialogIcon.QuestionMark, MylifeTranslation.UI_OK, MessageButtonColor.Grey, MylifeTranslation.UI_Cancel, MessageButtonColor.Grey)))
                    {
                        await OverrideLocalProfile(poLocalPatient, ptAuthToken);
                        return eSyncProfileResult.Server;
                    }
                    //Under read-only rights it is only possible to override the local profile
                    return eSyncProfileResult.Cancel;
                    
                }
                if (access == eUserAccess.READ_WRITE)
                {
                    //Show choose profile dialog
                    var keepChoice = await moDialogService.ChooseOnlineOrLocalProfileToKeepAsync();

                    switch (keepChoice)
                    {
                        case ChooseOnlineOrLocalProfileToKeep.Online:
                            await OverrideLocalProfile(poLocalPatient, ptAuthToken);
                            return eSyncProfileResult.Server;

                        case ChooseOnlineOrLocalProfileToKeep.Local:
                            await moCloudService.SendPatient(poLocalPatient, ptAuthToken);
                            return eSyncProfileResult.Client;

                        default:
                            return eSyncProfileResult.Cancel;
                    }

                }
                //This should not happen
                throw new InvalidOperationException("Code should be unreachable");
            }


            return eSyncProfileResult.None;
        }

        /// <summary>
        /// True when no other local patient already carries this online id; the local patient
        /// itself is excluded from the count.
        /// </summary>
        public async Task<bool> CheckIfLocalPatientExistsOnline(Guid poOnlineId, Guid poLocalPatientId)
        {
            return await new cPatientRepository(moStorageService).CountAsync(loRow => loRow.OnlineId == poOnlineId && loRow.Id != poLocalPatientId) == 0;
        }

        /// <summary>
        /// Overrides the local profile on the client with the data from the server
        /// </summary>
        /// <param name="poServerPatientDto"></param>
        /// <param name="poLocalPatientDto"></param>
        /// <returns></returns>
        public async Task<bool> OverrideLocalProfile(cPatientDTO poServerPatientDto, cPatientDTO poLocalPatientDto)
        {
            //Only on Therapy, Device and BolusCalc there has changes to be overridden.
            var UI_PatientData = cSyncCloudDataTransporter.FromPatientDto(poServerPatientDto);
            var UI_PatientProfileData = cSyncCloudDataTransporter.FromPatientProfileDto(poServerPatientDto.PatientProfile);
            var UI_PatientTherapyData = cSyncCloudDataTransporter.FromPatientTherapyDto(poServerPatientDto.PatientTherapy);

            // This may show one dialog per conflicting pump serial. The server's first and last
            // name, joined by a space, stand in for an unnamed active profile.
            var loDevices = await FilterOutMappedDevices(poLocalPatientDto.Id, poServerPatientDto.Devices, poServerPatientDto.FirstName + " " + poServerPatientDto.LastName);
            // If the filter removed any device, a pump stayed with another profile, and the
            // returned flag reports it.
            var deviceDuplicateWarningNeeded = loDevices.Count() != poServerPatientDto.Devices.Count();
            var UI_DevicesData = cSyncCloudDataTransporter.FromDeviceDtos(loDevices.ToList());

            Services.Storage.ORM.cPatientBolusCalcSettings UI_cPatientBolusCalcSettingsData = null;
            List<Services.Storage.ORM.cPatientBolusCalcSettingsCorrectionFactor> UI_cPatientBolusCalcSettingsCorrectionFactorList = null;
            List<Services.Storage.ORM.cPatientBolusCalcSettingsICRatio> UI_cPatientBolusCalcSettingsICRatioList = null;
            List<Services.Storage.ORM.cPatientBolusCalcSettingsTargetBG> UI_cPatientBolusCalcSettingsTargetBGList = null;

            var valrolinAgeEventTypes = poServerPatientDto.EventTypes;

            // The boluscalc settings are always taken from the server profile if they exist, because if there is data on the server, it means that the bolus calculator is active.
            if (poServerPatientDto.BoluscalcSettings != null && poServerPatientDto.BoluscalcSettings.UseSuggestedBolus)
            {
                // Set the use suggested bolus flag to false for all other profiles first, otherwise an error will occur
                await moUIBolusCalcService.SetUseBolusCalcToFalseForAllPatients();
            }

            cSyncCloudDataTransporter.FromBoluscalcSettingsDto(
                poServerPatientDto.BoluscalcSettings,
                    out UI_cPatientBolusCalcSettingsData,
                    out UI_cPatientBolusCalcSettingsCorrectionFactorList,
                    out UI_cPatientBolusCalcSettingsICRatioList,
                    out UI_cPatientBolusCalcSettingsTargetBGList);

            var loPatientRepo = new cPatientRepository(moStorageService);
            var loPatientProfileRepo = new cPatientProfileRepository(moStorageService);
            var loPatientTherapyRepo = new cPatientTherapyRepository(moStorageService);
            var loPatientProfileMappingRepo = new cPatientProfileMappingRepository(moStorageService);
            var loAppProfileRepo = new cAppProfileRepository(moStorageService);


            // The local id and sync timestamps are kept; only the online id is taken from the
            // server.
            UI_PatientData.Id = poLocalPatientDto.Id;
            UI_PatientData.OnlineId = poServerPatientDto.OnlineId;
            UI_PatientData.LastClientSyncTimeStampUTC = poLocalPatientDto.LastClientSyncTimeStamp;
            UI_PatientData.LastServerSyncTimeStampUTC = poLocalPatientDto.LastServerSyncTimeStamp;

            UI_PatientProfileData.PatientId = poLocalPatientDto.Id;

            UI_PatientTherapyData.PatientId = poLocalPatientDto.Id;

            // Patient, profile and therapy rows are updated under the local patient id before
            // devices, event types and bolus settings are handled.
            await loPatientRepo.Update(UI_PatientData);
            await loPatientProfileRepo.Update(UI_PatientProfileData);
            await loPatientTherapyRepo.Update(UI_PatientTherapyData);

            await DeleteDeviceUpdate(cSyncCloudDataTransporter.FromDeviceDtos(poLocalPatientDto.Devices.ToList()), UI_DevicesData, poLocalPatientDto.Id);

            await SyncLocalEventTypes(poLocalPatientDto.Id, valrolinAgeEventTypes.ToList(), poLocalPatientDto.EventTypes.ToList());

            await SetBolusCalcSettings(UI_PatientData.Id, UI_cPatientBolusCalcSettingsData, UI_cPatientBolusCalcSettingsCorrectionFactorList, UI_cPatientBolusCalcSettingsICRatioList, UI_cPatientBolusCalcSettingsTargetBGList);

            // Return true if a warning needs to be displayed that a pump profile was deleted
            return deviceDuplicateWarningNeeded;
        }
    }
}

/*
 * Keeps a patient's profile, bolus calculator settings, devices and menstruation event types in
 * step between local storage and the cloud, as part of cUIOnlineAccountService.
 * UpdatePatientProfileInCloud fetches the cloud patient and lets OverrideLocalProfile decide
 * whether anything must be uploaded. When an upload is needed, it reloads the patient from local
 * storage and sends that. SetBolusCalcSettings replaces the stored settings and their child rows.
 * DeleteDeviceUpdate and DeleteMenstrationEventType delete local entries that the server lists
 * lack, and the device method also applies server changes. Every repository is built over the
 * shared moStorageService, and cloud calls go through moCloudService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{    
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        /// <summary>
        /// The returned value is the flag from OverrideLocalProfile, so true does not prove an
        /// upload happened: the upload also needs the local lookup to succeed.
        /// </summary>
        public async Task<Boolean> UpdatePatientProfileInCloud(cPatientDTO poLocalPatientDto, string ptAuthToken)
        {
            var lbNeedToSendToServer = false;
            
            // The cloud patient is looked up by OnlineId, while the local patient is later looked
            // up by Id.
            var loCloudPatient = await moCloudService.GetPatient(poLocalPatientDto.OnlineId, ptAuthToken);            
            lbNeedToSendToServer = await this.OverrideLocalProfile(poLocalPatientDto, loCloudPatient);                        

            // A false result skips both the local read and the upload.
            if (!lbNeedToSendToServer) return lbNeedToSendToServer;
            
            var patientRepository = new cPatientRepository(moStorageService);            
            var lPatientTryResult = await patientRepository.TryGetByIDUnique(poLocalPatientDto.Id);
            // If the patient is not found locally, nothing is sent, yet the method still returns
            // true.
            if (lPatientTryResult == true)
            {
                var loAppPatient = lPatientTryResult.Result;                          
                // The DTO is rebuilt from the stored entity rather than taken from
                // poLocalPatientDto, so the upload carries what storage holds after
                // OverrideLocalProfile has run.
                loCloudPatient = await this.GetPatientDTO(loAppPatient);
                await this.moCloudService.SendPatient(loCloudPatient, ptAuthToken);
            }                                    
            
            return lbNeedToSendToServer;            
        }

        #region BolusCalc Settings from/to Server
        /// <summary>
        /// A null poBoluscalcSettings leaves stored settings untouched. Otherwise all existing
        /// settings for the patient are deleted and replaced.
        /// </summary>
        public async Task SetBolusCalcSettings(Guid poPatientId, cPatientBolusCalcSettings poBoluscalcSettings,
            List<cPatientBolusCalcSettingsCorrectionFactor> poBoluscalcSettingsCF,
            List<cPatientBolusCalcSettingsICRatio> poBoluscalcSettingsICRatio,
            List<cPatientBolusCalcSettingsTargetBG> poBoluscalsSettingsTargetBG)
        {
            if (poBoluscalcSettings != null)
            {
                var boluscalcSettingsRepository = new cPatientBolusCalcSettingsRepository(moStorageService);
                var correctionFactorRepository = new cPatientBolusCalcSettingsCorrectionFactorRepository(moStorageService);
                var iCRatioRepository = new cPatientBolusCalcSettingsICRatioRepository(moStorageService);
                var tartgetBGRepository = new cPatientBolusCalcSettingsTargetBGRepository(moStorageService);
                var settingsBeforUpdate = await boluscalcSettingsRepository.GetByPatientId(poPatientId);
                // Child rows are deleted by the old settings Id before the parent row is removed,
                // because that Id can no longer be looked up once the parent is gone.
                if (settingsBeforUpdate != null && settingsBeforUpdate.Id > -1)
                {
                    await correctionFactorRepository.DeleteByBolusCalcSettingId(settingsBeforUpdate.Id.Value);
                    await iCRatioRepository.DeleteByBolusCalcSettingId(settingsBeforUpdate.Id.Value);
                    await tartgetBGRepository.DeleteByBolusCalcSettingId(settingsBeforUpdate.Id.Value);
                }
                await boluscalcSettingsRepository.DeleteByPatientId(poPatientId);
                if (poBoluscalcSettings != null)
                {
                    // The Id returned for the newly stored settings is written into each child
                    // item's BolusCalcSettingsId, which changes the caller's list objects in
                    // place.
                    var result = await boluscalcSettingsRepository.SetSettingsForPatient(poPatientId, poBoluscalcSettings);
                    var id = result;
                    // A null or empty list leaves no rows of that kind, since the old ones were
                    // already deleted.
                    if (poBoluscalcSettingsCF != null && poBoluscalcSettingsCF.Count > 0)
                    {
                        foreach (var correctionFactor in poBoluscalcSettingsCF)
                        {
                            correctionFactor.BolusCalcSettingsId = id;
                            await correctionFactorRepository.SetSettings(correctionFactor);
                        }
                    }
                    if (poBoluscalcSettingsICRatio != null && poBoluscalcSettingsICRatio.Count > 0)
                    {
                        foreach (var icRatio in poBoluscalcSettingsICRatio)
                        {
                            icRatio.BolusCalcSettingsId = id;
                            await iCRatioRepository.SetSettings(icRatio);
                        }
                    }
                    if (poBoluscalsSettingsTargetBG != null && poBoluscalsSettingsTargetBG.Count > 0)
                    {
                        foreach (var targetBG in poBoluscalsSettingsTargetBG)
                        {
                            targetBG.BolusCalcSettingsId = id;
                            await tartgetBGRepository.SetSettings(targetBG);
                        }
                    }
                }
                else
                {
                    // if by user deleted settings from Server > add default values
                    await boluscalcSettingsRepository.InsertDefault(poPatientId);
                }
            }
               
        }

        #endregion
        #region ChangedDevices from Server

        /// <summary>
        /// Always returns true.
        /// </summary>
        public async Task<Boolean> DeleteDeviceUpdate(List<cPatientDevice> poLocalDevices, List<cPatientDevice> poServerDevices, Guid poPatientId)
        {
            var deviceRepository = new cPatientDeviceRepository(moStorageService);
            // get changes from Server for this patient
            // Add not present on Server
            var loIfAddedOnServerList = new List<Guid>();
            // Collects local devices whose DeviceId is absent from the server list. For example,
            // with local devices A, B, C and server devices B, C, only A is collected.
            foreach (var loLocalDevice in poLocalDevices)
            {
                var loDeviceIsContainedInServerList = false;
                foreach (var loServerDevice in poServerDevices)
                {
                    if (loLocalDevice.DeviceId == loServerDevice.DeviceId)
                    {
                        loDeviceIsContainedInServerList = true;
                        break;
                    }
                }
                if (!loDeviceIsContainedInServerList)
                {
                    loIfAddedOnServerList.Add(loLocalDevice.DeviceId);
                }
            }

            cPatientDevice loDeleteDevice = null;
            // Every server device is stamped with poPatientId, which changes the caller's objects.
            // A set RemoveDate deletes the device locally; otherwise the device is inserted or
            // updated.
            foreach (var loDevice in poServerDevices)
            {
                loDeleteDevice = loDevice;
                loDeleteDevice.PatientId = poPatientId;

                if (loDeleteDevice.RemoveDate != null)
                {
                    // delete
                    await deviceRepository.DeleteByID(loDeleteDevice.DeviceId);
                }
                else
                {
                    await deviceRepository.InsertOrUpdate(loDeleteDevice);
                    loDeleteDevice = null;
                }
            }

            // Local-only devices are deleted last, after the server list has been applied.
            foreach (var loDeviceId in loIfAddedOnServerList)
            {
                await deviceRepository.DeleteByID(loDeviceId);
            }
            return true;
        }
        #endregion

        #region Menstruation EventType from Server

        /// <summary>
        /// Mirrors the local-only check of DeleteDeviceUpdate, comparing event types by Id, and
        /// always returns true.
        /// </summary>
        public async Task<Boolean> DeleteMenstrationEventType(List<Cloud.DTO.cEventTypeDTO> poLocalEventTypeDtos, List<Cloud.DTO.cEventTypeDTO> poServerEventTypeDtos, Guid poPatientId)
        {
            var eventTypeRepository = new cEventTypeRepository(moStorageService);
            // get changes from Server for this patient
            // Add not present on Server
            var loIfAddedOnServerList = new List<int>();

            foreach (var loLocalType in poLocalEventTypeDtos)
            {
                var loTypeIsContainedInServerList = false;
                // The inner loop keeps scanning after a match, but the flag only ever goes from
                // false to true, so the result is unchanged.
                foreach (var loServerType in poServerEventTypeDtos)
                {
                    if (loLocalType.Id == loServerType.Id)
                    {
                        loTypeIsContainedInServerList = true;
                    }
                }
                if (!loTypeIsContainedInServerList)
                {
                    // A local type with a null Id is skipped, since there is no key to delete it
                    // by.
                    if (loLocalType.Id != null) loIfAddedOnServerList.Add((int)loLocalType.Id);
                }
            }
            // Only deletions happen here. Server event types that are missing locally are not
            // inserted by this method.
            foreach (var loEntryTypeId in loIfAddedOnServerList)
            {
                await eventTypeRepository.DeleteByID(loEntryTypeId);
            }
            return true;
        }

        #endregion
    }
}

/*
 * Links a local patient to a new online account and removes online patient data. Account creation
 * checks two stored patient settings and the supplied password. It then gathers the patient record
 * and its related profile, therapy, device, event type and bolus calculator data from local
 * repositories, packs them into one DTO and sends it to the cloud service. On success, the
 * returned online ids are written back onto the local patient, and the server's creation time
 * becomes the last sync date. Removal looks up the online patient with the given login and asks
 * the cloud service to delete its information, and both methods log caught cloud exceptions and
 * return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Cloud.Exceptions;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        /// <summary>
        /// Returns true only when the cloud account was created and the local patient was updated.
        /// Every failed guard, and each of the two caught cloud exception types, gives false; other
        /// exceptions, including those from the repositories, reach the caller.
        /// </summary>
        public async Task<bool> PatientAccountCreation(Guid poPatientId, string ptAccountCreationPassword)
        {
            // The value stored under the user name key is later passed to CreatePatient next to
            // the new password. The empty default stands for a setting that was never saved.
            string lsUserPassword = await moUISettingsService.GetPatientSetting(cSettingKeys.cAccountStoreSettings.String.kePatientAccountUserName, poPatientId, "");
            string lsPatientOnlinePassword = await moUISettingsService.GetPatientSetting(cSettingKeys.cAccountStoreSettings.String.kePatientAccountPassword, poPatientId, "");
            string lsAccountCreationError;

            // Creation goes ahead only when a user name is stored and no online password is stored
            // yet.
            if (!string.IsNullOrWhiteSpace(lsUserPassword) && string.IsNullOrWhiteSpace(lsPatientOnlinePassword))
            {
                // A whitespace-only password passes this check, unlike the two settings tested
                // above, which use IsNullOrWhiteSpace.
                if (!string.IsNullOrEmpty(ptAccountCreationPassword))
                {
                    lsAccountCreationError = "";

                    //Data:
                    cPatientRepository loPatientRespository = new cPatientRepository(moStorageService);
                    cPatientProfileRepository loPatientProfileRepository = new cPatientProfileRepository(moStorageService);
                    cPatientTherapyRepository loPatientTherapyRepository = new cPatientTherapyRepository(moStorageService);
                    cPatientDeviceRepository loPatientDeviceRepository = new cPatientDeviceRepository(moStorageService);
                    cEventRepository loEventRepository = new cEventRepository(moStorageService);
                    cEventTypeRepository loEventTypeRepository = new cEventTypeRepository(moStorageService);
                    cPatientBolusCalcSettingsRepository loPatientBolusCalcSettingsRepository = new cPatientBolusCalcSettingsRepository(moStorageService);
                    cPatientBolusCalcSettingsCorrectionFactorRepository loPatientBolusCalcSettingsCorrectionFactorRepository = new cPatientBolusCalcSettingsCorrectionFactorRepository(moStorageService);
                    cPatientBolusCalcSettingsICRatioRepository loPatientBolusCalcSettingsICRatioRepository = new cPatientBolusCalcSettingsICRatioRepository(moStorageService);
                    cPatientBolusCalcSettingsTargetBGRepository loPatientBolusCalcSettingsTargetBGRepository = new cPatientBolusCalcSettingsTargetBGRepository(moStorageService);

                    // Single throws if the lookup yields no patient or more than one. This happens
                    // outside the try below, so that exception is not caught here.
                    cPatient loPatient = (await loPatientRespository.TryGetByID(poPatientId)).Single();
                    cPatientProfile loPatientProfile = await loPatientProfileRepository.GetByPatientId(loPatient.Id);
                    cPatientTherapy loPatientTherapy = await loPatientTherapyRepository.GetByPatientId(loPatient.Id);
                    List<cPatientDevice> loPatientDevice = await loPatientDeviceRepository.GetAllByPatientId(loPatient.Id);
                    List<cEventType> loEventType = await loEventTypeRepository.GetByPatientId(loPatient.Id);
                    //Parameter for bolus calc.
                    cPatientBolusCalcSettings loPatientBolusCalcSettings = await loPatientBolusCalcSettingsRepository.GetByPatientId(poPatientId);
                    // These three lists stay null when the bolus calculator settings have no Id,
                    // and are then handed to the transporter as null.
                    List<cPatientBolusCalcSettingsCorrectionFactor> loPatientBolusCalcSettingsCorrectionFactor = null;
                    List<cPatientBolusCalcSettingsICRatio> loPatientBolusCalcSettingsICRatio = null;
                    List<cPatientBolusCalcSettingsTargetBG> loPatientBolusCalcSettingsTargetBG = null;
                    //Get associated values on patient bolus calc settings
                    if (loPatientBolusCalcSettings.Id != null)
                    {
                        // The Id was checked just above, so the default fallback is not reached
                        // here.
                        int liPatientBolusCalcSettingsID = loPatientBolusCalcSettings.Id ?? default(int);
                        loPatientBolusCalcSettingsCorrectionFactor = await loPatientBolusCalcSettingsCorrectionFactorRepository.GetByBolusCalcSettingId(liPatientBolusCalcSettingsID);
                        loPatientBolusCalcSettingsICRatio = await loPatientBolusCalcSettingsICRatioRepository.GetByBolusCalcSettingId(liPatientBolusCalcSettingsID);
                        loPatientBolusCalcSettingsTargetBG = await loPatientBolusCalcSettingsTargetBGRepository.GetByBolusCalcSettingId(liPatientBolusCalcSettingsID);
                    }

                    //Data transportation preparation:
                    cPatientDTO loPatientDTOResult =
                        cSyncCloudDataTransporter.ToPatientDto(loPatient,
                            loPatientProfile,
                            loPatientTherapy,
                            loPatientBolusCalcSettings, 
                            loPatientBolusCalcSettingsCorrectionFactor, 
                            loPatientBolusCalcSettingsICRatio, 
                            loPatientBolusCalcSettingsTargetBG, 
                            loPatientDevice,
                            loEventType);

                    // Only the cloud call and the local updates that follow it are guarded; the
                    // DTO was already built.
                    try
                    {
                        cCreatePatientOutDTO lo = await moCloudService.CreatePatient(loPatientDTOResult, lsUserPassword, ptAccountCreationPassword);

                        int liOnlinePatientId = lo.OnlinePatientId;
                        DateTime ldtServerDateTimeAfterCreationUTC = lo.ServerDateTimeAfterCreationUTC;
                        
                        // The online ids returned by the cloud are stored on the local patient,
                        // linking the local record to the new account.
                        loPatient.OnlineId = lo.OnlinePatientId;
                        loPatient.OnlineUserId = lo.OnlineUserId;
                        await moUIPatientService.UpdatePatient(loPatient);
                        
                        // The last sync date is taken from the server's UTC time in the creation
                        // response, not from the local clock, with null passed as the second
                        // argument.
                        await loPatientRespository.UpdatePatientLastSyncDate(poPatientId, null, ldtServerDateTimeAfterCreationUTC);

                        return true;
                    }
                    catch (cCloudServiceExecutionException ex)
                    {
                        await cLogger.LogException(this, ex);
                        // Execution errors keep the cloud service's own message, while technical
                        // errors below get the translated connection-failure text instead.
                        lsAccountCreationError = ex.Message;
                    }
                    catch (cTechnicalException ex)
                    {
                        await cLogger.LogException(this, ex);
                        lsAccountCreationError = MylifeTranslation.ERR_CloudConnectionFailed;
                    }
                }


            }

            return false;
        }

        /// <summary>
        /// Returns true when the cloud service finds a patient for the given credentials and the
        /// removal call completes. A null lookup result or either caught cloud exception gives
        /// false.
        /// </summary>
        public async Task<bool> RemovePatientAccount(cPatient poPatient, string ptLogin, string ptPassword)
        {
            try
            {
                cPatientDTO loPatientDTO = await moCloudService.GetPatient(ptLogin, ptPassword);
                if (loPatientDTO != null)
                {
                    // The removal is sent with the DTO just fetched, so it targets the online
                    // patient that belongs to these credentials, and the same login and password
                    // go with it.
                    await moCloudService.RemovePatientInformation(loPatientDTO, ptLogin, ptPassword);
                    return true;
                }
            }
            catch (cCloudServiceExecutionException ex)
            {
                await cLogger.LogException(this, ex);
            }
            catch (cTechnicalException ex)
            {
                await cLogger.LogException(this, ex);
            }

            return false;
        }
    }
}

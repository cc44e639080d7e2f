/*
 * Runs a patient sync with a single retry, and gathers a patient's stored records into one cloud
 * DTO. StartSyncWithRetry calls StartSyncInternal; if the result equals the enum's default value,
 * it calls it once more without the caller's cancellation token. GetPatientDTO reads profile,
 * therapy, devices, event types and bolus calculator settings through repositories built over the
 * shared moStorageService. It then loads the settings' child lists and passes everything to
 * cSyncCloudDataTransporter.ToPatientDto.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService.DataTransporter;
using MvvmCross.Platform;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Logging;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        /// <summary>
        /// At most one retry is made, and the second result is returned as is, even if it is again
        /// the default value.
        /// </summary>
        public async Task<eAutomaticSyncResult> StartSyncWithRetry(Guid poPatientId, string ptAuthToken,
            System.Threading.CancellationToken poToken, bool pbGetOnly = false)
        {
            var gbRes = await this.StartSyncInternal(poPatientId, ptAuthToken, poToken, pbGetOnly);
            if (gbRes == default(eAutomaticSyncResult))
            {
                // default(CancellationToken) can never be cancelled, so the retry runs even if
                // poToken was cancelled during the first attempt.
                return await this.StartSyncInternal(poPatientId, ptAuthToken, default(System.Threading.CancellationToken), pbGetOnly);
            }

            return gbRes;
        }

        /// <summary>
        /// Each repository read is awaited before the next starts, so the reads run one after
        /// another rather than in parallel.
        /// </summary>
        private async Task<cPatientDTO> GetPatientDTO(cPatient poPatient)
        {
            var gbPatRepository = new cPatientProfileRepository(moStorageService);
            var gbTherRepositoryList = new cPatientTherapyRepository(moStorageService);
            var gbDevRepositoryList = new cPatientDeviceRepository(moStorageService);
            var gbEventTypeRepositoryList = new cEventTypeRepository(moStorageService);
            var gbPatientBolusCalcSettingsRepository = new cPatientBolusCalcSettingsRepository(moStorageService);
            var gbPatientBolusCalcSettingsCorrectionFactorRepository =
                new cPatientBolusCalcSettingsCorrectionFactorRepository(moStorageService);
            var gbPatientBolusCalcSettingsICRatioRepository =
                new cPatientBolusCalcSettingsICRatioRepository(moStorageService);
            var gbPatientBolusCalcSettingsTargetBGRepository =
                new cPatientBolusCalcSettingsTargetBGRepository(moStorageService);

            
            var llProfile = await gbPatRepository.GetByPatientId(poPatient.Id);
            var llTherapy = await gbTherRepositoryList.GetByPatientId(poPatient.Id);
            var llDevices = await gbDevRepositoryList.GetAllByPatientId(poPatient.Id);
            var llEventTypes = await gbEventTypeRepositoryList.GetByPatientId(poPatient.Id);

            //Get the BolusCalc Settings
            var llBolusCalcSettings = await gbPatientBolusCalcSettingsRepository.GetByPatientId(poPatient.Id);
            // These lists stay null when the settings have no Id and are handed to ToPatientDto as
            // null, not as empty lists.
            List<cPatientBolusCalcSettingsCorrectionFactor> gbCorrFactorsList = null;
            List<cPatientBolusCalcSettingsICRatio> gbICRatiosList = null;
            List<cPatientBolusCalcSettingsTargetBG> gbTargetBGList = null;

            // Id is nullable, and the child tables are queried by its int value, so they are only
            // read once the settings carry an Id.
            if (llBolusCalcSettings.Id != null)
            {
                var liBolusCalcSetId = (int)llBolusCalcSettings.Id;

                gbCorrFactorsList =
                    await gbPatientBolusCalcSettingsCorrectionFactorRepository.GetByBolusCalcSettingId(liBolusCalcSetId);

                gbICRatiosList = await gbPatientBolusCalcSettingsICRatioRepository.GetByBolusCalcSettingId(liBolusCalcSetId);

                gbTargetBGList = await gbPatientBolusCalcSettingsTargetBGRepository.GetByBolusCalcSettingId(liBolusCalcSetId);
            }


            return cSyncCloudDataTransporter.ToPatientDto(poPatient, llProfile, llTherapy, llBolusCalcSettings
                    , gbCorrFactorsList, gbICRatiosList, gbTargetBGList, llDevices, llEventTypes);
        }

  
    }
}

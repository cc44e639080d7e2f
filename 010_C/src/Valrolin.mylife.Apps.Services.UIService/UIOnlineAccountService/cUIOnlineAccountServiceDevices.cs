/*
 * Resolves a patient's app profile, settles conflicts when a GarvoDor device being imported is
 * already mapped to another patient, and stores bolus calculator settings. FilterOutMappedDevices
 * calls GetByPatientId for both patients and asks the dialog service which profile should own the
 * device. That answer either deletes the existing mapping or drops the device from the returned
 * list. Each method builds its repositories over the shared moStorageService, and
 * CreateBolusSettingsUsingIOD inserts the child setting rows before the main settings row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Cloud.DTO;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;

namespace Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService
{
    public partial class cUIOnlineAccountService : iUIOnlineAccountService
    {
        /// <summary>
        /// Walks the patient's profile mappings in repository order and returns the first profile
        /// found. Returns null when no mapping leads to a stored profile.
        /// </summary>
        public async Task<cAppProfile> GetByPatientId(Guid poPatientId)
        {
            var loAppProfileRepostiory = new cAppProfileRepository(moStorageService);
            
            List<cPatientProfileMapping> loPatientProfileMappings = await new cPatientProfileMappingRepository(moStorageService).GetByPatientId(poPatientId);

            foreach(var loPatientProfileMapping in loPatientProfileMappings)
            {
                var loProfiles = await loAppProfileRepostiory.TryGetByID(loPatientProfileMapping.ProfileId);

                // The return inside the loop means only the first profile of the first non-empty
                // lookup is used.
                foreach(cAppProfile loAppProfile in loProfiles)
                {
                    return loAppProfile;
                }
            }

            return null;
        }

        public async Task<IEnumerable<cDeviceDTO>> FilterOutMappedDevices(Guid poPatientId, IEnumerable<cDeviceDTO> poDevices, string ptOnlineProfileName)
        {
            var loPatientDeviceRepository = new cPatientDeviceRepository(moStorageService);
            // Works on a copy so devices can be removed without changing the caller's poDevices.
            List<cDeviceDTO> loLocalDevices = new List<cDeviceDTO>(poDevices);

            // Only GarvoDor devices are checked for conflicts; devices of other types always pass
            // through to the result.
            IEnumerable<string> loIMASerialNos = from loDevice in poDevices where loDevice.DeviceTypeId == cCommon.DEVICE_TYPE_ID_GARVODOR select loDevice.SerialNumber;

            foreach (var ltSerialNo in loIMASerialNos)
            {
                // Finds mappings of this serial number that belong to a patient other than
                // poPatientId.
                List<cPatientDevice> loMappings = await loPatientDeviceRepository.Get(loRow => loRow.SerialNumber == ltSerialNo && loRow.PatientId != poPatientId && loRow.DeviceTypeId == cCommon.DEVICE_TYPE_ID_GARVODOR);

                foreach (cPatientDevice loMapping in loMappings)
                {
                    cAppProfile loPatientProfile = null;
                    cAppProfile loActiveProfile = null;

                    // get the connect profile of the mapping
                    loPatientProfile = await GetByPatientId(loMapping.PatientId);
                    loActiveProfile = await GetByPatientId(poPatientId); // Patient Id of newly added profiles
                    // A blank active profile name is filled from ptOnlineProfileName so the dialog
                    // has a name to show for it.
                    if (string.IsNullOrWhiteSpace(loActiveProfile.Name))
                    {
                        loActiveProfile.Name = ptOnlineProfileName;
                    }

                    var loModel = new cChoosePatientForGarvoDorModel(ltSerialNo, loActiveProfile, loPatientProfile);
                    
                    cAppProfile loChosenProfile = await moDialogService.cChoosePatientForGarvoDorDialogAsync(loModel);

                    // This is a reference comparison against the dialog's answer. Example: serial
                    // S is mapped to patient B while importing for A. If the user picks A's
                    // profile, B's mapping is deleted and S stays in the result. Any other answer
                    // removes every device with serial S from the result.
                    if (loChosenProfile == loActiveProfile)
                    {
                        //delete the mapping
                        await loPatientDeviceRepository.Delete(loMapping);
                    }
                    else
                    {
                        loLocalDevices.RemoveAll(loDevice => loDevice.SerialNumber == ltSerialNo);
                    }
                }
            }

            return loLocalDevices;
        }

        public async Task CreateBolusSettingsUsingIOD(Guid poPatientId, cPatientBolusCalcSettings poBoluscalcSettings, List<cPatientBolusCalcSettingsCorrectionFactor> poBoluscalcSettingsCF, List<cPatientBolusCalcSettingsICRatio> poBoluscalcSettingsICRatio, List<cPatientBolusCalcSettingsTargetBG> poBoluscalsSettingsTargetBG)
        {
            var loBoluscalcSettingsCF = new cPatientBolusCalcSettingsCorrectionFactorRepository(moStorageService);
            var loBoluscalcSettingsICRatio = new cPatientBolusCalcSettingsICRatioRepository(moStorageService);
            var loBoluscalcSettingsTargetBG = new cPatientBolusCalcSettingsTargetBGRepository(moStorageService);
            var loBoluscalcSettings = new cPatientBolusCalcSettingsRepository(moStorageService);

            // The child rows are inserted as given, and their patient id is not set here.
            foreach (cPatientBolusCalcSettingsCorrectionFactor loCF in poBoluscalcSettingsCF)
            {
                await loBoluscalcSettingsCF.Insert(loCF);
            }

            foreach (cPatientBolusCalcSettingsICRatio loIC in poBoluscalcSettingsICRatio)
            {
                await loBoluscalcSettingsICRatio.Insert(loIC);
            }

            foreach (cPatientBolusCalcSettingsTargetBG loTG in poBoluscalsSettingsTargetBG)
            {
                await loBoluscalcSettingsTargetBG.Insert(loTG);
            }
            // Sets the patient id and overwrites any incoming maximum bolus with 25 U. The main
            // settings row is then inserted last.
            poBoluscalcSettings.PatientId = poPatientId;
            //default settings here
            poBoluscalcSettings.MaxBolusInU = 25.0M;

            await loBoluscalcSettings.Insert(poBoluscalcSettings);
        }
    }
}

/*
 * Patient-level operations for the UI: listing, creating and deleting patients, reading and
 * writing personal, therapy and profile settings, managing a patient's devices, and simulating a
 * device import. Each method builds short-lived repositories over the one injected storage
 * service, so no state is kept between calls beyond the two injected services. Multi-table writes
 * (create, delete, setup cleanup, personal settings) run a separate Task helper inside the
 * transaction service, while single-table reads and writes call repositories directly. The therapy
 * and profile getters insert a default row when none exists, so these reads can also write.
 */
using MvvmCross.Platform;
using Newtonsoft.Json;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Common.Entities.Event.JSONCodec;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.Storage.Services;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Services.UIService.Entities.Patient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Valrolin.mylife.Apps.Services.Storage.Repository.cRepository<Valrolin.mylife.Apps.Services.Storage.ORM.cPatient, System.Guid>;
using cPatientProfile = Valrolin.mylife.Apps.Services.Storage.ORM.cPatientProfile;

namespace Valrolin.mylife.Apps.Services.UIService
{
    /// <summary>
    /// Holds no caches. Every repository is created per call from the storage service, so instances
    /// can be reused freely, and every change goes straight to storage.
    /// </summary>
    public class cUIPatientService : iUIPatientService
    {
        /// <summary>
        /// Shared by every repository this class creates. It also supplies the connection handed to
        /// the transaction service.
        /// </summary>
        private iStorageService moStorageService;
        /// <summary>
        /// Wraps the multi-step helpers so that their inserts, deletes and updates run as one
        /// transaction.
        /// </summary>
        private iTransactionService moTransactionService;

        /// <summary>
        /// Both services are stored as given. Nothing is checked here, so a null service only fails
        /// when a method first uses it.
        /// </summary>
        public cUIPatientService(iStorageService poStorageService, iTransactionService poTransactionService)
        {
            moStorageService = poStorageService;
            moTransactionService = poTransactionService;
        }

        /// <summary>
        /// Loads all known patient ids
        /// </summary>
        public async Task<IEnumerable<Guid>> GetPatientIds()
        {
            // GetAll loads full patient rows even though only their ids are returned.
            List<cPatient> loPatients = await new cPatientRepository(moStorageService).GetAll();
            // A null or empty repository result is mapped to an empty list, so callers never
            // receive null.
            if (loPatients != null && loPatients.Any())
                return loPatients.Select(x => x.Id);
            return new List<Guid>();
        }

        /// <summary>
        /// Inserts the four rows a new patient needs under one shared id: the patient (flagged
        /// IsSyncRequired), bolus calculator settings (suggested bolus off, max bolus 10 U,
        /// defaults for insulin duration and minimum BG), an empty therapy row, and a profile with
        /// hyper and upper target at 180 and hypo and lower target at 70. These profile values
        /// match the defaults GetProfileSettings writes, so the two should be changed together.
        /// </summary>
        private async Task CreateNewPatientTask(Guid poPatientId)
        {
            //insert new patient// INSERT
            await new cPatientRepository(moStorageService).Insert(new cPatient() { Id = poPatientId, Gender = eGender.NotSpecified, DateOfBirthLocalDate = null, IsSyncRequired = true });
            //patient bolus calc settings // INSERT
            await new cPatientBolusCalcSettingsRepository(moStorageService).Insert(new cPatientBolusCalcSettings() { PatientId = poPatientId, UseSuggestedBolus = false, DurationOfInsulinActivityInMinutes = cDefaultValues.DEFAULT_INSULIN_DURATION_IN_MINUTES, MaxBolusInU = 10m, MinimumBGForCalculationInMgPerDL = cDefaultValues.DEFAULT_MINIMUM_BG_FOR_CALCULATION_MGDL });
            //therapy settings // INSERT
            await new cPatientTherapyRepository(moStorageService).Insert(new cPatientTherapy() { PatientId = poPatientId });
            //profile settings // INSERT
            await new cPatientProfileRepository(moStorageService).Insert(new cPatientProfile() { PatientId = poPatientId, GlucoseHyper = 180m, GlucoseTargetUpper = 180m, GlucoseHypo = 70m, GlucoseTargetLower = 70m });
        }

        /// <summary>
        /// Returns the new id even though the transaction result is ignored.
        /// </summary>
        public async Task<Guid> CreateNewPatient()
        {
            // The id is generated before the transaction starts, so the same value can be inserted
            // and then returned to the caller.
            Guid loPatientId = Guid.NewGuid();
            // All four inserts go through one transaction, so the patient and its settings rows
            // are written as a unit.
            await moTransactionService.DoTransactionAsync(moStorageService.GetAsyncConnectionHealthAsync(), async () => await CreateNewPatientTask(loPatientId));

            return loPatientId;
        }

        /// <summary>
        /// Removes dependent data first and the patient row last. This order means the patient id
        /// stays valid while the per-table deletes run. The bolus calculator service handles its
        /// own settings, and its bolus calc settings table is also cleared directly below. Each
        /// step awaits the previous one, so the deletes run one after another on the same storage
        /// service.
        /// </summary>
        protected async Task<bool> DeletePatientTask(Guid poPatientId)
        {
            await new cUIBolusCalcService(moStorageService, moTransactionService).DeleteBolusCalcSettingsTask(poPatientId);
            //BolusCalcSuggestions
            await new cPatientBolusCalcSuggestionsRepository(moStorageService).DeleteByPatientId(poPatientId);
            //therapy
            await new cPatientTherapyRepository(moStorageService).DeleteByPatientId(poPatientId);
            //profile
            await new cPatientProfileRepository(moStorageService).DeleteByPatientId(poPatientId);
            //events
            await new cEventRepository(moStorageService).DeleteByPatientId(poPatientId);
            //BasalProgram
            await new cBasalProgramRepository(moStorageService).DeleteByPatientId(poPatientId);
            //Upload
            await new cDeviceUploadRepository(moStorageService).DeleteByPatientId(poPatientId);
            //Device
            await new cPatientDeviceRepository(moStorageService).DeleteByPatientId(poPatientId);
            //Bolus Calc Settings
            await new cPatientBolusCalcSettingsRepository(moStorageService).DeleteByPatientId(poPatientId);
            //patient
            await new cPatientRepository(moStorageService).DeleteByID(poPatientId);

            // Returns true whenever all deletes complete; a failure surfaces as an exception, not
            // as false.
            return true;
        }

        /// <summary>
        /// Deletes patient from database
        /// It is necessary to delete all references manually as there is no SQL referential integrity between tables
        /// </summary>
        public async Task<bool> DeletePatient(Guid poPatientId, bool pbUseTransaction = true)
        {
            // With pbUseTransaction false, the deletes run without the transaction wrapper. This
            // lets a caller that already holds a transaction run them as part of that work.
            if (pbUseTransaction)
            {
                // The helper's true is passed through the transaction service's return value.
                return await moTransactionService.DoTransactionAsync(moStorageService.GetAsyncConnectionHealthAsync(), async () => await DeletePatientTask(poPatientId));
            }
            else
            {
                // Runs the same steps directly, with no transaction of its own.
                return await DeletePatientTask(poPatientId);
            }
        }
        /// <summary>
        /// Cleanup all patientdata which belongs to the patientid
        /// Joined dismiss of patients because the temporary patient could have a linked patient (cloud sync)
        /// </summary>
        protected async Task<bool> CleanupSetupPatientTask(Guid poPatientId)
        {
            //Delete Events
            await new cEventRepository(moStorageService).DeleteByPatientId(poPatientId);
            //delete basal programs
            await new cBasalProgramRepository(moStorageService).DeleteByPatientId(poPatientId);
            //delete imports/uploads
            await new cDeviceUploadRepository(moStorageService).DeleteByPatientId(poPatientId);
            //set again temporary patient
            await Mvx.Resolve<iUISettingsService>().SetPatientSetting(cSettingKeys.ProfileSettings.String.CurrentTemporaryPatientId, poPatientId, String.Empty);
            //reset lastClientSync Settings (sync will be performed anew)
            cPatientRepository loPatientRepository = new cPatientRepository(moStorageService);
            // The result is tested through its implicit bool, which guards the update when no
            // unique patient row exists for this id.
            cTryResult<cPatient> loTryResult = await loPatientRepository.TryGetByIDUnique(poPatientId);
            if (loTryResult)
            {
                // Clearing both sync timestamps makes the next sync treat this patient as never
                // synced.
                loTryResult.Result.LastClientSyncTimeStampUTC = null;
                loTryResult.Result.LastServerSyncTimeStampUTC = null;
                // Unlike the deletes above, the patient row itself is kept and only updated.
                await loPatientRepository.Update(loTryResult.Result);
            }
            // Returns true even when no patient row was found and only the deletes and the setting
            // ran.
            return true;
        }

        /// <summary>
        /// Cleanup all patientdata which belongs to the patientid
        /// Joined dismiss of patients because the temporary patient could have a linked patient (cloud sync)
        /// </summary>
        public Task<bool> CleanupSetupPatient(Guid poPatientId)
        {
            // The helper runs inside one transaction, so the event, basal program and upload
            // deletes, the setting and the timestamp reset are applied together.
            return moTransactionService.DoTransactionAsync(moStorageService.GetAsyncConnectionHealthAsync(), () => CleanupSetupPatientTask(poPatientId));
        }


        /// <summary>
        /// Plain pass-through to the repository. What happens for an unknown id depends on GetByID.
        /// </summary>
        public Task<cPatient> GetPatient(Guid poPatientId)
        {
            return new cPatientRepository(moStorageService).GetByID(poPatientId);
        }

        /// <summary>
        /// Returns the repository's integer result, which callers can use as the number of affected
        /// rows.
        /// </summary>
        public Task<int> UpdatePatient(cPatient poPatient)
        {
            return new cPatientRepository(moStorageService).Update(poPatient);
        }

        /// <summary>
        /// Returns true only when the patient row is updated and then either no profile mappings
        /// exist or one mapped profile is renamed to "first last" (for example "Ann Lee"). The loop
        /// returns on the first successful rename, so later mappings are not renamed. It returns
        /// false when the id is not found, when the patient update affects no rows, or when no
        /// rename affects rows.
        /// </summary>
        public async Task<bool> UpdatePersonalSettingsTask(Guid poPatientId, string ptFirstName, string ptLastName, string ptEmailAdress, DateTime? pdtDateOfBirthLocalDate, eGender peGender)
        {
            var loPatientRepository = new cPatientRepository(moStorageService);
            //get patient
            var loTryResult = await loPatientRepository.TryGetByID(poPatientId);

            // TryGetByID yields zero or more rows. With none, the loop body is skipped and the
            // method falls through to false.
            foreach (var loPatient in loTryResult)
            {
                loPatient.FirstName = ptFirstName;
                loPatient.LastName = ptLastName;
                loPatient.EmailAddress = ptEmailAdress;
                loPatient.DateOfBirthLocalDate = pdtDateOfBirthLocalDate;
                loPatient.Gender = peGender;
                int liResult = await loPatientRepository.Update(loPatient);
                // Profile names are only touched after the patient row update has affected at
                // least one row.
                if (liResult > 0)
                {
                    var loPatientProfileMappingRepository = new cPatientProfileMappingRepository(moStorageService);
                    var loProfileMappings = await loPatientProfileMappingRepository.GetByPatientId(poPatientId);
                    if (!loProfileMappings.Any())
                    {
                        return true;
                    }
                    var loProfileRepository = new cAppProfileRepository(moStorageService);
                    foreach (var item in loProfileMappings)
                    {
                        // The profile name is rebuilt from the two name parts with a single space
                        // between them.
                        var loProfile = await loProfileRepository.UpdateName(item.ProfileId, $"{ptFirstName} {ptLastName}");
                        if(loProfile > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the overload that takes the storage service itself instead of the connection-health
        /// call used elsewhere in this class.
        /// </summary>
        public Task<bool> UpdatePersonalSettings(Guid poPatientId, string ptFirstName, string ptLastName, string ptEmailAdress, DateTime? pdtDateOfBirthLocalDate, eGender peGender)
        {
            return moTransactionService.DoTransactionAsync(moStorageService, async () =>
            {
                bool updated = await UpdatePersonalSettingsTask(poPatientId, ptFirstName, ptLastName, ptEmailAdress, pdtDateOfBirthLocalDate, peGender);
                // A false from the helper becomes an InvalidOperationException raised inside the
                // transaction body, so callers see a failed update as an exception, not as false.
                if (!updated)
                {
                    throw new InvalidOperationException($"could not update personal settings");
                }

                return true;
            });
        }

        /// <summary>
        /// Never returns null: a missing therapy row is created with only PatientId set and
        /// inserted before being returned.
        /// </summary>
        public async Task<cPatientTherapy> GetTherapySettings(Guid poPatientId)
        {
            //get therapy
            var loPatientTherapyRepository = new cPatientTherapyRepository(moStorageService);
            cPatientTherapy loPatientTherapy = await loPatientTherapyRepository.GetByPatientId(poPatientId);
            if(loPatientTherapy == null)
            {
                loPatientTherapy = new cPatientTherapy();
                loPatientTherapy.PatientId = poPatientId;
                // This insert happens on a read path with no transaction, so calling the getter
                // can create the row.
                await loPatientTherapyRepository.Insert(loPatientTherapy);
            }
            return loPatientTherapy;
        }

        /// <summary>
        /// InsertOrUpdate lets the same call save both new and existing therapy rows. The integer
        /// result comes from the repository.
        /// </summary>
        public Task<int> SetTherapySettings(cPatientTherapy poPatientTherapy)
        {
            cPatientTherapyRepository loRepository = new cPatientTherapyRepository(moStorageService);
            return loRepository.InsertOrUpdate(poPatientTherapy);
        }

        /// <summary>
        /// Like GetTherapySettings, a missing profile is created and saved, here with hyper and
        /// upper target at 180 and hypo and lower target at 70, the same values
        /// CreateNewPatientTask uses.
        /// </summary>
        public async Task<cPatientProfile> GetProfileSettings(Guid poPatientId)
        {
            //get profile
            var loPatientProfileRepository = new cPatientProfileRepository(moStorageService);
            cPatientProfile loPatientProfile = await loPatientProfileRepository.GetByPatientId(poPatientId);
            if(loPatientProfile == null)
            {
                loPatientProfile = new cPatientProfile();
                loPatientProfile.PatientId = poPatientId;
                loPatientProfile.GlucoseHyper = 180m;
                loPatientProfile.GlucoseHypo = 70m;
                loPatientProfile.GlucoseTargetLower = 70m;
                loPatientProfile.GlucoseTargetUpper = 180m;
                await loPatientProfileRepository.Insert(loPatientProfile);
            }
            return loPatientProfile;
        }

        /// <summary>
        /// Saves the given profile whether or not a row exists yet; the PatientId on the object
        /// decides which patient is affected.
        /// </summary>
        public Task<int> SetProfileSettings(cPatientProfile poPatientProfile)
        {
            cPatientProfileRepository loRepository = new cPatientProfileRepository(moStorageService);
            return loRepository.InsertOrUpdate(poPatientProfile);
        }

        /// <summary>
        /// Converts storage device rows into UI entities, looking up each device's type one at a
        /// time, so N devices cost N lookups. When no type row matches, FirstOrDefault passes null
        /// as the device type to the entity constructor.
        /// </summary>
        private async Task<List<Entities.cPatientDevice>> ToEntityList(IEnumerable<Storage.ORM.cPatientDevice> poPatientDeviceList)
        {
            cDeviceTypeRepository loDeviceTypeRepository = new cDeviceTypeRepository(moStorageService);
            List<Entities.cPatientDevice> loReturnList = new List<Entities.cPatientDevice>();
            foreach (var loItem in poPatientDeviceList)
            {
                var loDeviceTypeTask = await loDeviceTypeRepository.TryGetByID(loItem.DeviceTypeId);
                var loDeviceType = loDeviceTypeTask.FirstOrDefault();
                loReturnList.Add(new Entities.cPatientDevice(loItem, loDeviceType));
            }

            return loReturnList;
        }

        /// <summary>
        /// Returns null when the repository reports Guid.Empty, which stands for no inserted
        /// device. Otherwise the new row is reloaded and converted so the caller gets its device
        /// type as well.
        /// </summary>
        public async Task<Entities.cPatientDevice> InsertGarvodorDevice(Guid poPatientId, string ptSerialNo, string ptVersion)
        {
            var loPatientDeviceRepository = new cPatientDeviceRepository(moStorageService);
            var loId = await loPatientDeviceRepository.InsertGarvodorDevice(poPatientId, ptSerialNo, ptVersion);
            if (loId != Guid.Empty)
            {
                var lovWithQuery = await loPatientDeviceRepository.TryGetByID(loId);
                var liEntityConvert = await ToEntityList(lovWithQuery);
                // The reload by id yields at most the one inserted row, so the first converted
                // entry is the new device.
                return liEntityConvert.FirstOrDefault();                    
            }
            
            return null;
        }

        public async Task UpdateSoftwareVersion(Guid poPatientId, string ptSerialNo, string ptVersion)
        {
            var loPatientDeviceRepository = new cPatientDeviceRepository(moStorageService);
            // Devices are matched by patient id and serial number; no result is returned to the
            // caller.
            await loPatientDeviceRepository.UpdateSoftwareVersion(poPatientId, ptSerialNo, ptVersion);
        }


        public async Task<List<Entities.cPatientDevice>> GetDevices(Guid poPatientId)
        {
            var loPatientDeviceRepository = new cPatientDeviceRepository(moStorageService);
            // Only devices whose RemoveDate is null are listed, so removed devices are left out.
            var lovWithQuery = await loPatientDeviceRepository.Get(loRow => loRow.PatientId == poPatientId
             && loRow.RemoveDate == null
            );
            return await ToEntityList(lovWithQuery);
        }

        /// <summary>
        /// Deletes the row by id. Unlike the listing above, this does not set RemoveDate.
        /// </summary>
        public Task<int> DeleteDevice(Guid poDeviceId)
        {
            return new cPatientDeviceRepository(moStorageService).DeleteByID(poDeviceId);
        }

        /// <summary>
        /// How other devices of the patient are deactivated is up to ActivateDevice; its bool
        /// result is passed through.
        /// </summary>
        public Task<bool> SetActiveDevice(Guid poPatientId, Guid poDeviceId)
        {
            return new cPatientDeviceRepository(moStorageService).ActivateDevice(poPatientId, poDeviceId);
        }

        private async Task<Storage.ORM.cPatientDevice> GetActiveDeviceORM(Guid poPatientId)
        {
            var loPatientDeviceRepository = new cPatientDeviceRepository(moStorageService);

            // The filter uses only the Active flag, not RemoveDate. If several rows match,
            // FirstOrDefault takes whichever the query returns first, and it gives null when none
            // are active.
            var lovWithQuery = await loPatientDeviceRepository.Get(loRow => loRow.PatientId == poPatientId
             && loRow.Active
            );
            return lovWithQuery.FirstOrDefault();
        }


        public async Task<Entities.cPatientDevice> GetActiveDevice(Guid poPatientId)
        {
            // A null device means the patient has no active device, and null is returned to the
            // caller.
            var loDevice = await GetActiveDeviceORM(poPatientId);
            if (loDevice != null)
            {
                var loDeviceTypeTask = await new cDeviceTypeRepository(moStorageService).TryGetByID(loDevice.DeviceTypeId);
                var loDeviceType = loDeviceTypeTask.FirstOrDefault();

                return new Entities.cPatientDevice(loDevice, loDeviceType);
            }
            return null;
        }


        public async Task<bool> IsPumpUser(Guid poPatientId)
        {
            cPatientType loPatientType = await GetPatientType(poPatientId);
            // The result comes entirely from cPatientType, built from the therapy type and the
            // active device in GetPatientType.
            return loPatientType.IsPumpUser;
        }

        public async Task<cPatientType> GetPatientType(Guid poPatientId)
        {
            cPatientTherapy loTherapy = await new cPatientTherapyRepository(moStorageService).GetByPatientId(poPatientId);
            // A missing therapy row, or a null therapy type, falls back to NotSpecified, so
            // patients without settings still get a type.
            var loDiabetesTherapyType = loTherapy?.DiabetesTherapyType ?? eDiabetesTherapyType.NotSpecified;

            var loDevice = await GetActiveDeviceORM(poPatientId);

            // loDevice may be null here when no device is active; cPatientType receives it as is.
            var loPatientType = new cPatientType(loDiabetesTherapyType, loDevice);
            return loPatientType;
        }

        private async Task SimulateImportGarvodorBasalProgram(cDeviceUpload poUpload, Storage.ORM.cPatientDevice poDevice)
        {
            var loPatient = await GetPatient(poUpload.PatientId);
            // Only these two fixed first names get a simulated basal program; any other patient
            // gets no basal rows.
            bool lbLena = loPatient.FirstName == "Lena";
            bool lbMara = loPatient.FirstName == "Mara";
            if (lbLena || lbMara)
            {
                decimal p_Administered;
                if (lbLena)
                {
                    p_Administered = 1.1m;
                }
                else if (lbMara)
                {
                    p_Administered = 0.7m;
                }
                else
                {
                    return;
                }

                // Builds 24 one-hour segments of program "A" at a flat rate. For example, i = 0
                // gives minutes 0 to 60, and i = 23 gives a start of 1380 and an end of 0, because
                // (23 + 1) % 24 wraps the last end back to midnight.
                for (int i = 0; i < 24; i++)
                {
                    cBasalProgram loBasalProgram = new cBasalProgram()
                    {
                        Id = Guid.NewGuid(),
                        DeviceUploadId = poUpload.Id,
                        ProgramName = "A",
                        MinuteOfDayStart = 60 * i,
                        MinuteOfDayEnd = 60 * ((i + 1) % 24),
                        BasalRate = p_Administered
                    };
                    // Each segment is linked to the upload through DeviceUploadId, not to the
                    // device or patient directly.
                    await new cBasalProgramRepository(moStorageService).Insert(loBasalProgram);
                }
            }
        }
        /// <summary>
        /// Simulates a device import for the device's owner. It writes an upload record and basal
        /// segments, turns at most one stored bolus calculator suggestion into a bolus event,
        /// deletes that suggestion, and finally points the device at the new import. None of this
        /// runs in a transaction.
        /// </summary>
        public async Task SimulateImportGarvodor(Guid poDeviceId)
        {
            var loPatientDeviceRepository = new cPatientDeviceRepository(moStorageService);
            Storage.ORM.cPatientDevice loDevice = await loPatientDeviceRepository.GetByID(poDeviceId);
            // The patient is taken from the device row, so the caller only needs the device id.
            Guid loPatientId = loDevice.PatientId;

            // This id is used for the upload record and, at the end, stored as the device's last
            // import id.
            Guid p_ImportId = Guid.NewGuid();
            cDeviceUploadRepository loRepository = new cDeviceUploadRepository(moStorageService);
            var loUpload = new cDeviceUpload();
            loUpload.Id = p_ImportId;
            loUpload.UploadDateTime = DateTime.UtcNow;
            loUpload.PatientId = loPatientId;
            loUpload.DeviceName = "Garvodor";
            loUpload.DeviceTypeId = cCommon.DEVICE_TYPE_ID_GARVODOR;
            loUpload.DeviceSerialNumber = loDevice.SerialNumber;
            loUpload.Version = "V01.00.00";
            loUpload.ActiveBasalProgramName = "A";
            loUpload.DeviceSettings = string.Empty;
            // The upload is inserted before the basal segments, which refer to its id.
            await loRepository.Insert(loUpload);

            await SimulateImportGarvodorBasalProgram(loUpload, loDevice);

            //            load bolus calc suggestions
            var loPatientBolusCalcSuggestionsRepository = new cPatientBolusCalcSuggestionsRepository(moStorageService);
            // Asks for at most one of this patient's suggestions, ordered by TimeStamp; the true
            // flag and the limit of 1 are passed to the repository.
            var lovWithQuery = await loPatientBolusCalcSuggestionsRepository.Get<DateTime>(loRow => loRow.PatientId == loPatientId, loRow => loRow.TimeStamp, true, 1);
            cPatientBolusCalcSuggestions loBolusCalcSuggestions = lovWithQuery.FirstOrDefault();
            //            if not null save a new bolus event
            if (loBolusCalcSuggestions != null && loBolusCalcSuggestions.TotalBolusInU > 0)
            {
                // The event time is the suggestion time in local time plus one minute; for
                // example, a suggestion at 12:00 local yields an event at 12:01.
                DateTime ldtEventLocalTime = loBolusCalcSuggestions.TimeStamp.ToLocalTime().AddMinutes(1);
                // A missing value and a zero amount are treated the same: neither counts as a
                // correction or a meal part.
                bool lbCorrection = loBolusCalcSuggestions.CorrectionBolusInU.HasValue && loBolusCalcSuggestions.CorrectionBolusInU.Value > 0;
                bool lbMeal = loBolusCalcSuggestions.MealBolusInU.HasValue && loBolusCalcSuggestions.MealBolusInU.Value > 0;
                // Both parts give MealWithCorrection, only a correction gives Correction, only a
                // meal gives Meal, and neither gives Unknown. For example, correction 0.5 U with a
                // null meal part gives Correction.
                eBolusType leBolusType = lbCorrection && lbMeal ? eBolusType.MealWithCorrection : lbCorrection ? eBolusType.Correction : lbMeal ? eBolusType.Meal : eBolusType.Unknown;

                // The whole suggested total is stored as an immediate bolus with no extended part.
                // The calculator inputs and suggestions are copied into the event so the
                // calculation can be seen later.
                cEventJSONCodec<cBolus> loBolus = new cEventJSONCodec<cBolus>(new cBolus()
                {
                    DurationInMin = 0,
                    AmountOfExtendedBolusInU = 0,
                    AmountOfImmediateBolusInU = loBolusCalcSuggestions.TotalBolusInU,
                    BolusType = leBolusType,
                    CalcBG = loBolusCalcSuggestions.BloodGlucoseInMgPerDL,
                    CalcCarbs = loBolusCalcSuggestions.CarbohydratesInG,
                    CalcCorrectionFactor = loBolusCalcSuggestions.CorrectionFactorInMgPerDLPerU,
                    CalcDurationInsulinActivity = loBolusCalcSuggestions.DurationOfInsulinActivityInMin,
                    CalcICRatio = loBolusCalcSuggestions.ICRatioInGCarbs,
                    CalcTargetBG = loBolusCalcSuggestions.TargetBloodGlucoseInMgPerDL,
                    Calculated = true,
                    Cancelled = false,
                    IoB = loBolusCalcSuggestions.IoBInU,
                    SuggestedCorrectionBolus = loBolusCalcSuggestions.CorrectionBolusInU,
                    SuggestedMealBolus = loBolusCalcSuggestions.MealBolusInU,
                    SuggestedTotalBolus = loBolusCalcSuggestions.TotalBolusInU
                }, loPatientId, ldtEventLocalTime, false, (int)eEventType.BolusFast);

                cEventRepository loEventRepository = new cEventRepository(moStorageService);
                // The event is stored through its ORM form.
                await loEventRepository.Insert(loBolus.ToORM(), false, true);


                //            If it was saved succesfully, delete bolus calc suggestions(due to all empty values in bolus calculation fields on the UI)
                await loPatientBolusCalcSuggestionsRepository.DeleteByID(loBolusCalcSuggestions.Id.Value);
            }

            //set last device import id
            loDevice.LastDeviceImportId = p_ImportId;
            // The device row is updated last, after the upload, basal and bolus steps, so
            // LastDeviceImportId names the upload created in this call.
            await loPatientDeviceRepository.Update(loDevice);
        }

    }
}

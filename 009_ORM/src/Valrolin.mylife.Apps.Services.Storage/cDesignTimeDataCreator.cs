/*
 * Seeds a storage service with demo patients and their related records. Each creator inserts rows
 * in a fixed order. The patient row comes first. Next comes an app profile, whose returned key is
 * linked to the patient by a mapping row. Therapy, bolus-calculator settings and glucose profile
 * rows follow, all keyed by the patient id, and some creators add devices and events.
 * CreateSampleData writes global settings, runs three single-patient creators and records the
 * first one's app profile key as the last-used profile. CreateSimpsons builds four patients in one
 * call and fills a month of generated glucose readings through CreateEvents. Every call goes
 * through repositories built on the passed iStorageService, and each insert is awaited before the
 * next starts.
 */
using System;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;

namespace Valrolin.mylife.Apps.Services.Storage
{
    /// <summary>
    /// Static and stateless: every method takes the storage service as a parameter and builds new
    /// repository instances on it, so the only thing shared between calls is what is already in
    /// storage.
    /// </summary>
    public static class cDesignTimeDataCreator
    {

        /// <summary>
        /// Creates one patient with therapy, default bolus settings and a glucose profile, and
        /// returns the app profile key from cAppProfileRepository.Insert; CreateSampleData uses
        /// that key to choose the profile stored as last used.
        /// </summary>
        public async static Task<Guid> CreateWalterMeier(iStorageService poStorageService)
        {
            // Repositories are constructed per call on the passed service; none are cached between
            // creators.
            var liPatientRepository = new cPatientRepository(poStorageService);

            var cPatientProfileMappingRepository = new cPatientProfileMappingRepository(poStorageService);
            var cAppProfileRepository = new cAppProfileRepository(poStorageService);

            // The patient id is generated here rather than read back after insert, so it can serve
            // as the foreign key on every later row without an extra query.
            var liPatient = new cPatient()
            {
                Id = Guid.NewGuid(),
                FirstName = "Walter",
                LastName = "Meier",
                Gender = eGender.Male,
                DateOfBirthLocalDate = new DateTime(1967, 7, 25, 0, 0, 0, DateTimeKind.Local),
                EmailAddress = "Walter.Meier@demo.example"
            };

            // The patient row goes in first because the mapping, therapy, bolus settings and
            // profile rows below all reference liPatient.Id.
            await liPatientRepository.Insert(liPatient);
         
            var lsImageSourceUrl = "Assets/Avatars/MY_APP_Avatare_all-05.png";
            // Insert returns the new app profile's key, which the mapping row needs and which this
            // method returns at the end.
            var loPatientAPKey = await cAppProfileRepository.Insert("Walter Meier", lsImageSourceUrl);
            // Links the app profile key to the patient id; every creator in this class passes true
            // as the third argument.
            await cPatientProfileMappingRepository.Insert(loPatientAPKey, liPatient.Id, true);

            var liPatientTherapyRepitory = new cPatientTherapyRepository(poStorageService);
            // DiagnosisDate is built with DateTimeKind.Utc, while the birth date above uses
            // DateTimeKind.Local.
            var liPatientTherapy = new cPatientTherapy
            {
                PatientId = liPatient.Id,
                NameOfPhysician = "Dr. Paul Sample",
                DiabetesType = eDiabetesType.Type2,
                DiagnosisDate = new DateTime(1980, 11, 30, 0, 0, 0, DateTimeKind.Utc),
                DiabetesTherapyType = eDiabetesTherapyType.CSII,
                ShortActingInsulin = "NovoRapid",
                Insulin = "NovoRapid",
                LongActingInsulin = "Lantus"
            };
            await liPatientTherapyRepitory.Insert(liPatientTherapy);

            // Inserts a bolus-calculator settings row holding only the patient id, so every other
            // field keeps its default value.
            var positionID = await new cPatientBolusCalcSettingsRepository(poStorageService).Insert(new cPatientBolusCalcSettings()
            {
                PatientId = liPatient.Id,
            });

            var liPatientProfileRepository = new cPatientProfileRepository(poStorageService);
            // The four glucose limits keep the order hypo < target lower < target upper < hyper,
            // here 50 < 80 < 160 < 240; every profile in this class keeps that order.
            var liPatientProfile = new cPatientProfile()
            {
                PatientId = liPatient.Id,
                GlucoseTargetLower = 80,
                GlucoseTargetUpper = 160,
                GlucoseHyper = 240,
                GlucoseHypo = 50
            };
            await liPatientProfileRepository.Insert(liPatientProfile);

            // The caller gets the app profile key, not the patient id.
            return loPatientAPKey;
        }

        /// <summary>
        /// Builds the same chain of rows as CreateWalterMeier, with a different therapy type and
        /// avatar, then adds one active device; it returns no key, so callers cannot select this
        /// profile from the result.
        /// </summary>
        public async static Task CreateRebeccaMeier(iStorageService poStorageService)
        {
            var liPatientRepository = new cPatientRepository(poStorageService);

            var cPatientProfileMappingRepository = new cPatientProfileMappingRepository(poStorageService);
            var cAppProfileRepository = new cAppProfileRepository(poStorageService);

            var liPatient = new cPatient()
            {
                Id = Guid.NewGuid(),
                FirstName = "Rebecca",
                LastName = "Meier",
                Gender = eGender.Female,
                DateOfBirthLocalDate = new DateTime(1967, 7, 25, 0, 0, 0, DateTimeKind.Local),
                EmailAddress = "Rebecca.Meier@demo.example"
            };

            await liPatientRepository.Insert(liPatient);

            var lsImageSourceUrl = "Assets/Avatars/MY_APP_Avatare_all-02.png";
            var loPatientAPKey = await cAppProfileRepository.Insert("Rebecca Meier", lsImageSourceUrl);
            await cPatientProfileMappingRepository.Insert(loPatientAPKey, liPatient.Id, true);

            var liPatientTherapyRepitory = new cPatientTherapyRepository(poStorageService);
            var liPatientTherapy = new cPatientTherapy
            {
                PatientId = liPatient.Id,
                NameOfPhysician = "Dr. Paul Sample",
                DiabetesType = eDiabetesType.Type2,
                DiagnosisDate = new DateTime(1980, 11, 30, 0, 0, 0, DateTimeKind.Utc),
                DiabetesTherapyType = eDiabetesTherapyType.MDI,
                ShortActingInsulin = "NovoRapid",
                Insulin = "NovoRapid",
                LongActingInsulin = "NovoRapid"
            };
            await liPatientTherapyRepitory.Insert(liPatientTherapy);

            var positionID = await new cPatientBolusCalcSettingsRepository(poStorageService).Insert(new cPatientBolusCalcSettings()
            {
                PatientId = liPatient.Id,
            });

            var liPatientProfileRepository = new cPatientProfileRepository(poStorageService);
            var liPatientProfile = new cPatientProfile()
            {
                PatientId = liPatient.Id,
                GlucoseTargetLower = 80,
                GlucoseTargetUpper = 160,
                GlucoseHyper = 240,
                GlucoseHypo = 50
            };
            await liPatientProfileRepository.Insert(liPatientProfile);

            // Serial numbers are string literals, and each creator that adds devices uses its own
            // values.
            var lsDeviceId = "20000010";
            // Device record with a fresh DeviceId, AddDate set to the current UTC time at seeding,
            // Active true and RemoveDate null.
            var liDevice = new cPatientDevice()
            {
                DeviceTypeId = (int)eDeviceType.GarvoDor,
                PatientId = liPatient.Id,
                DeviceId = Guid.NewGuid(),
                AddDate = DateTime.UtcNow,
                SerialNumber = lsDeviceId,
                Version = "V01.00.00",
                Active = true,
                RemoveDate = null
            };
            await new cPatientDeviceRepository(poStorageService).Insert(liDevice);
        }

        /// <summary>
        /// Same chain as the other single-patient creators, followed by three events stamped at one
        /// shared time and one active device.
        /// </summary>
        public async static Task CreateBettinaMeier(iStorageService poStorageService)
        {
            var liPatientRepository = new cPatientRepository(poStorageService);

            var cPatientProfileMappingRepository = new cPatientProfileMappingRepository(poStorageService);
            var cAppProfileRepository = new cAppProfileRepository(poStorageService);

            var liPatient = new cPatient()
            {
                Id = Guid.NewGuid(),
                FirstName = "Bettina",
                LastName = "Meier",
                Gender = eGender.Female,
                DateOfBirthLocalDate = new DateTime(2007, 5, 28, 0, 0, 0, DateTimeKind.Local),
                EmailAddress = "Bettina.Meier@demo.example"
            };

            await liPatientRepository.Insert(liPatient);

            var lsImageSourceUrl = "Assets/Avatars/MY_APP_Avatare_all-08.png";
            var loPatientAPKey = await cAppProfileRepository.Insert("Bettina Meier", lsImageSourceUrl);
            await cPatientProfileMappingRepository.Insert(loPatientAPKey, liPatient.Id, true);

            var liPatientTherapyRepitory = new cPatientTherapyRepository(poStorageService);
            var liPatientTherapy = new cPatientTherapy
            {
                PatientId = liPatient.Id,
                NameOfPhysician = "Dr. Karl Example",
                DiabetesType = eDiabetesType.Type2,
                DiagnosisDate = new DateTime(2014, 2, 23, 0, 0, 0, DateTimeKind.Utc),
                DiabetesTherapyType = eDiabetesTherapyType.MDI,
                ShortActingInsulin = "NovoRapid",
                Insulin = "NovoRapid",
                LongActingInsulin = "NovoRapid"
            };
            await liPatientTherapyRepitory.Insert(liPatientTherapy);

            var positionID = await new cPatientBolusCalcSettingsRepository(poStorageService).Insert(new cPatientBolusCalcSettings()
            {
                PatientId = liPatient.Id,
            });

            var liPatientProfileRepository = new cPatientProfileRepository(poStorageService);
            // Limits here are 70 < 72 < 180 < 240, a wider target band than the other two
            // single-patient profiles.
            var liPatientProfile = new cPatientProfile()
            {
                PatientId = liPatient.Id,
                GlucoseTargetLower = 72,
                GlucoseTargetUpper = 180,
                GlucoseHyper = 240,
                GlucoseHypo = 70
            };
            await liPatientProfileRepository.Insert(liPatientProfile);

            // All three events below use this one value, five hours before now, for both event
            // time and last-edit time, so they carry identical timestamps.
            var eventDate = DateTime.UtcNow - TimeSpan.FromHours(5);

            var liEventRepository = new cEventRepository(poStorageService);
            // Pump-sourced glucose reading with Value "100", EventSourceIsManualEntry false and a
            // REGULAR value type.
            await liEventRepository.Insert(new cEvent
            {
                EventId = Guid.NewGuid(),
                EventDateTimeUTC = eventDate,
                LastEditTimeStampUTC = eventDate,
                EventSourceIsManualEntry = false,
                PatientId = liPatient.Id,
                BgValueType = (int)cEventBloodGlucose.eBGValueType.REGULAR,
                Marker = string.Empty,
                Deleted = false,
                EventTypeId = (int)eDBSupportedEvent.BloodGlucosePump,
                InformationFromDevice = string.Empty,
                Value = "100"
            }, false, true);
            // Carbohydrate event; like every event Value in this class, the amount "30" is stored
            // as a string.
            await liEventRepository.Insert(new cEvent
            {
                EventId = Guid.NewGuid(),
                EventDateTimeUTC = eventDate,
                LastEditTimeStampUTC = eventDate,
                EventSourceIsManualEntry = false,
                PatientId = liPatient.Id,
                BgValueType = (int)cEventBloodGlucose.eBGValueType.REGULAR,
                Marker = string.Empty,
                Deleted = false,
                EventTypeId = (int)eDBSupportedEvent.Carbs,
                InformationFromDevice = string.Empty,
                Value = "30"
            }, false, true);
            // Bolus event whose details sit in the InformationFromDevice JSON instead of Value:
            // every calculator field is "0", BolusIsCalculated is "False" and AmountOfBolus is
            // "2", while Value stays empty.
            await liEventRepository.Insert(new cEvent
            {
                EventId = Guid.NewGuid(),
                EventDateTimeUTC = eventDate,
                LastEditTimeStampUTC = eventDate,
                EventSourceIsManualEntry = false,
                PatientId = liPatient.Id,
                BgValueType = (int)cEventBloodGlucose.eBGValueType.REGULAR,
                Marker = string.Empty,
                Deleted = false,
                EventTypeId = (int)eDBSupportedEvent.AverageBasalMealBolus,
                InformationFromDevice = "{\"BolusIsCalculated\":\"False\",\"BolusType\":\"Unknown\",\"Cancelled\":\"False\",\"SuggestedMealBolus\":\"0\",\"SuggestedCorrectionBolus\":\"0\",\"SuggestedIOB\":\"0\",\"CalculatedAmountOfBolus\":\"0\",\"CalcBG\":\"0\",\"CalcTargetBG\":\"0\",\"CalcCorrectionFactor\":\"0\",\"CalcCarbs\":\"0\",\"CalcICRatio\":\"0\",\"CalcIOB\":\"0\",\"CalcDurationInsulinActivity\":\"0\",\"AmountOfBolus\":\"2\"}",
                Value = string.Empty
            }, false, true);

            var lsDeviceId = "20000011";
            // Second device record, set up like the one in CreateRebeccaMeier but with a different
            // serial number and a new DeviceId.
            var liDevice = new cPatientDevice()
            {
                DeviceTypeId = (int)eDeviceType.GarvoDor,
                PatientId = liPatient.Id,
                DeviceId = Guid.NewGuid(),
                AddDate = DateTime.UtcNow,
                SerialNumber = lsDeviceId,
                Version = "V01.00.00",
                Active = true,
                RemoveDate = null
            };
            await new cPatientDeviceRepository(poStorageService).Insert(liDevice);
        }

        /// <summary>
        /// Creates four patients and returns the first one's app profile key. Only the first gets
        /// the full set: therapy, profile, tuned bolus settings with time-block rows, sample
        /// events, a month of glucose readings and three devices. The other three get a patient
        /// row, app profile, mapping, default bolus settings, therapy and profile.
        /// </summary>
        public async static Task<Guid> CreateSimpsons(iStorageService poStorageService)
        {

            var liPatientRepository = new cPatientRepository(poStorageService);
            var liEventRepository = new cEventRepository(poStorageService);
            var cEventTypeRepository = new cEventTypeRepository(poStorageService);

            var liSettingsGlobalRepository = new cSettingsGlobalRepository(poStorageService);
            var cAppProfileRepository = new cAppProfileRepository(poStorageService);
            var liPatientProfileMappingRepository = new cPatientProfileMappingRepository(poStorageService);

            // Fixed literal GUIDs are used instead of Guid.NewGuid, so this patient's Id and
            // OnlineId are the same on every call; the other three patients get fresh ids.
            var liPatientSimpsonID = new Guid("09ac3a0c-8d6d-474f-a6e3-dd3a965e0a68");
            var liPatientSimpson = new cPatient()
            {
                Id = liPatientSimpsonID,
                OnlineId = new Guid("b2884e1a-4fc1-4dc7-b47d-980ab516dda7"),
                IsSyncRequired = true,
                FirstName = "Homer",
                LastName = "Simpson",
                Gender = eGender.Male,
                DateOfBirthLocalDate = new DateTime(1977, 7, 7),
            };

            // Unlike the single-patient creators, this patient also carries an OnlineId and
            // IsSyncRequired set to true, and its birth date is built without a DateTimeKind.
            await liPatientRepository.Insert(liPatientSimpson);

            var lsImageSourceUrl = "Assets/Avatars/MY_APP_Avatare_all-13.png";
            var loPatientSimpsonAPKey = await cAppProfileRepository.Insert("Homer Simpson", lsImageSourceUrl);
            await liPatientProfileMappingRepository.Insert(loPatientSimpsonAPKey, liPatientSimpson.Id, true);

            // Therapy rows in this method set only the diabetes type and therapy type; physician,
            // diagnosis date and insulin names keep their defaults.
            var liPatientTherapySimpson = new cPatientTherapy()
            {
                PatientId = liPatientSimpson.Id,
                DiabetesType = eDiabetesType.Type2,
                DiabetesTherapyType = eDiabetesTherapyType.MDI
            };
            await new cPatientTherapyRepository(poStorageService).Insert(liPatientTherapySimpson);

            var liPatientProfileSimpson = new cPatientProfile()
            {
                PatientId = liPatientSimpson.Id,
                GlucoseTargetLower = 80,
                GlucoseTargetUpper = 120,
                GlucoseHyper = 220,
                GlucoseHypo = 60
            };
            await new cPatientProfileRepository(poStorageService).Insert(liPatientProfileSimpson);
            // This default settings row must be in storage before GetByPatientId below reads it
            // back.
            await new cPatientBolusCalcSettingsRepository(poStorageService).Insert(new cPatientBolusCalcSettings()
            {
                PatientId = liPatientSimpson.Id,
            });

            var liSettingsAppProfileRepository = new cSettingsAppProfileRepository(poStorageService);
            // Global settings are stored as string key and string value pairs; the key prefix
            // matches the type prefixes used by the keys in CreateSampleData.
            await liSettingsGlobalRepository.Insert(new cSettingsGlobal { Key = "Bool.TutorialDisplayed", Value = "True" });

            var liPatientBolusCalcSettingsRepository = new cPatientBolusCalcSettingsRepository(poStorageService);
            // Reads back the row inserted above, both to obtain its generated Id and to change the
            // calculator fields in place before Update writes them.
            var loPatientBolusCalcSettiings = await liPatientBolusCalcSettingsRepository.GetByPatientId(liPatientSimpson.Id);
            loPatientBolusCalcSettiings.UseSuggestedBolus = true;
            loPatientBolusCalcSettiings.MinimumBGForCalculationInMgPerDL = 75m;
            loPatientBolusCalcSettiings.MaxBolusInU = 1m;
            loPatientBolusCalcSettiings.DurationOfInsulinActivityInMinutes = 240;
            await liPatientBolusCalcSettingsRepository.Update(loPatientBolusCalcSettiings);

            // The settings Id is cast to int and stored as BolusCalcSettingsId on all three child
            // rows below, which is how they attach to this settings row.
            var liPatientBolusCalcSettingsId = (int)loPatientBolusCalcSettiings.Id;

            var liPatientBolusCalcSettingsTargetBGRepository = new cPatientBolusCalcSettingsTargetBGRepository(poStorageService);
            // The target, correction factor and IC ratio rows each carry a start and end time as
            // TimeSpan ticks; here both are TimeSpan zero, so start and end are 0 ticks in all
            // three rows.
            await liPatientBolusCalcSettingsTargetBGRepository.Insert(
                    new cPatientBolusCalcSettingsTargetBG()
                    {
                        BolusCalcSettingsId = liPatientBolusCalcSettingsId,
                        TargetBGValueInMgPerDl = 100,
                        TargetBGStartTimeAsTicks = new TimeSpan(0, 0, 0).Ticks,
                        TargetBGEndTimeAsTicks = new TimeSpan(0, 0, 0).Ticks
                    }
                );

            var liPatientBolusCalcSettingsCorrectionFactorRepository = new cPatientBolusCalcSettingsCorrectionFactorRepository(poStorageService);
            await liPatientBolusCalcSettingsCorrectionFactorRepository.Insert(
                    new cPatientBolusCalcSettingsCorrectionFactor()
                    {
                        BolusCalcSettingsId = liPatientBolusCalcSettingsId,
                        CorrectionFactorValueInMgPerDlPerU = 5,
                        CorrectionFactorStartTimeAsTicks = new TimeSpan(0, 0, 0).Ticks,
                        CorrectionFactorEndTimeAsTicks = new TimeSpan(0, 0, 0).Ticks
                    }
                );

            var liPatientBolusCalcSettingsICRatioRepository = new cPatientBolusCalcSettingsICRatioRepository(poStorageService);
            await liPatientBolusCalcSettingsICRatioRepository.Insert(
                    new cPatientBolusCalcSettingsICRatio()
                    {
                        BolusCalcSettingsId = liPatientBolusCalcSettingsId,
                        ICRatioValueInGCarbs = 5,
                        ICRatioStartTimeAsTicks = new TimeSpan(0, 0, 0).Ticks,
                        ICRatioEndTimeAsTicks = new TimeSpan(0, 0, 0).Ticks
                    }
                );


            // Sparse events with only id, patient, type, current UTC time and Value set; the
            // remaining cEvent fields keep their defaults, unlike the fully populated events in
            // CreateBettinaMeier.
            await liEventRepository.Insert(new cEvent { EventId = Guid.NewGuid(), PatientId = liPatientSimpson.Id, EventTypeId = (int)eDBSupportedEvent.PrimingEvent, EventDateTimeUTC = DateTime.UtcNow, Value = "priming" }, false, true);
            await liEventRepository.Insert(new cEvent { EventId = Guid.NewGuid(), PatientId = liPatientSimpson.Id, EventTypeId = (int)eDBSupportedEvent.InfusionSite, EventDateTimeUTC = DateTime.UtcNow, Value = "2.0" }, false, true);

            await liEventRepository.Insert(new cEvent { EventId = Guid.NewGuid(), PatientId = liPatientSimpson.Id, EventTypeId = (int)eDBSupportedEvent.Carbs, EventDateTimeUTC = DateTime.UtcNow, Value = "2.2" }, false, true);
            // Bolus event flagged IsRunning, with AmountOfBolus "2.5" in the JSON and no Value.
            await liEventRepository.Insert(new cEvent { EventId = Guid.NewGuid(), PatientId = liPatientSimpson.Id, IsRunning = true, EventTypeId = (int)eDBSupportedEvent.AverageBasalMealBolus, EventDateTimeUTC = DateTime.UtcNow, InformationFromDevice = "{\"AmountOfBolus\": \"2.5\", \"BolusIsCalculated\": \"False\", \"CalculatedAmountOfBolus\": \"0\", \"BolusType\": \"Unknown\", \"Cancelled\": \"False\"}" }, false, true);


            // insert some BG values for each day in 3 hour steps
            await CreateEvents(poStorageService, liPatientSimpson.Id);

            // One device per serial number, giving three records for the same patient, each with
            // its own DeviceId; Active and RemoveDate are not set here, so they keep their
            // defaults.
            var lsDeviceIds = new string[] { "20000001", "20000002", "20000003" };
            foreach (string lsDeviceId in lsDeviceIds)
            {
                var liDevice = new cPatientDevice()
                {
                    DeviceTypeId = (int)eDeviceType.GarvoDor,
                    PatientId = liPatientSimpson.Id,
                    DeviceId = Guid.NewGuid(),
                    AddDate = DateTime.UtcNow,
                    SerialNumber = lsDeviceId,
                    Version = "V01.00.00"
                };
                await new cPatientDeviceRepository(poStorageService).Insert(liDevice);
            }

            // This id is generated per call, so repeated runs create new patients instead of
            // reusing fixed ids as the first patient does.
            var liPatientNedID = Guid.NewGuid();
            // Ned erwachsen
            await liPatientRepository.Insert(new cPatient()
            {
                Id = liPatientNedID,
                FirstName = "Ned",
                LastName = "Flanders",
                Gender = eGender.Male,
                DateOfBirthLocalDate = new DateTime(1974, 4, 13)
            });

            // lsImageSourceUrl is reassigned for each further patient's avatar path.
            lsImageSourceUrl = "Assets/Avatars/MY_APP_Avatare_all-01.png";
            var loPatientNedAPKey = await cAppProfileRepository.Insert("Ned Flanders", lsImageSourceUrl);
            await liPatientProfileMappingRepository.Insert(loPatientNedAPKey, liPatientNedID, true);

            // The bolus settings row goes in before therapy and profile here, and this method
            // never reads these rows back.
            await new cPatientBolusCalcSettingsRepository(poStorageService).Insert(new cPatientBolusCalcSettings()
            {
                PatientId = liPatientNedID,
            });

            var liPatientTherapyNed = new cPatientTherapy()
            {
                PatientId = liPatientNedID,
                DiabetesType = eDiabetesType.Type1,
                DiabetesTherapyType = eDiabetesTherapyType.CSII
            };
            await new cPatientTherapyRepository(poStorageService).Insert(liPatientTherapyNed);

            // Limits keep the same ordering: 55 < 78 < 122 < 180.
            var liPatientProfileNed = new cPatientProfile()
            {
                PatientId = liPatientNedID,
                GlucoseTargetLower = 78,
                GlucoseTargetUpper = 122,
                GlucoseHyper = 180,
                GlucoseHypo = 55
            };
            await new cPatientProfileRepository(poStorageService).Insert(liPatientProfileNed);

            // Edna erwachsen
            var liPatientEdnaID = Guid.NewGuid();
            await liPatientRepository.Insert(new cPatient()
            {
                Id = liPatientEdnaID,
                FirstName = "Edna",
                LastName = "Krabappel",
                Gender = eGender.Female,
                DateOfBirthLocalDate = new DateTime(1984, 7, 14)
            });

            // This patient gets the same therapy and profile values as the first patient: 60 < 80
            // < 120 < 220.
            lsImageSourceUrl = "Assets/Avatars/MY_APP_Avatare_all-02.png";
            var loPatientEdnaAPKey = await cAppProfileRepository.Insert("Edna Krabappel", lsImageSourceUrl);
            await liPatientProfileMappingRepository.Insert(loPatientEdnaAPKey, liPatientEdnaID, true);
            await new cPatientBolusCalcSettingsRepository(poStorageService).Insert(new cPatientBolusCalcSettings()
            {
                PatientId = liPatientEdnaID,
            });

            var liPatientTherapyEdna = new cPatientTherapy()
            {
                PatientId = liPatientEdnaID,
                DiabetesType = eDiabetesType.Type2,
                DiabetesTherapyType = eDiabetesTherapyType.MDI
            };
            await new cPatientTherapyRepository(poStorageService).Insert(liPatientTherapyEdna);

            var liPatientProfileEdna = new cPatientProfile()
            {
                PatientId = liPatientEdnaID,
                GlucoseTargetLower = 80,
                GlucoseTargetUpper = 120,
                GlucoseHyper = 220,
                GlucoseHypo = 60
            };
            await new cPatientProfileRepository(poStorageService).Insert(liPatientProfileEdna);


            var liPatientMoeID = Guid.NewGuid();
            await liPatientRepository.Insert(new cPatient()
            {
                Id = liPatientMoeID,
                FirstName = "Moe",
                LastName = "Szyslak",
                Gender = eGender.Female,
                DateOfBirthLocalDate = new DateTime(1992, 4, 4)
            });

            // This patient is created like the previous one, with the same therapy and profile
            // values and a different avatar file.
            lsImageSourceUrl = "Assets/Avatars/MY_APP_Avatare_all-06.png";
            var loPatientMoeAPKey = await cAppProfileRepository.Insert("Moe Szyslak", lsImageSourceUrl);
            await liPatientProfileMappingRepository.Insert(loPatientMoeAPKey, liPatientMoeID, true);
            await new cPatientBolusCalcSettingsRepository(poStorageService).Insert(new cPatientBolusCalcSettings()
            {
                PatientId = liPatientMoeID,
            });

            var liPatientTherapyMoe = new cPatientTherapy()
            {
                PatientId = liPatientMoeID,
                DiabetesType = eDiabetesType.Type2,
                DiabetesTherapyType = eDiabetesTherapyType.MDI
            };
            await new cPatientTherapyRepository(poStorageService).Insert(liPatientTherapyMoe);

            var liPatientProfileMoe = new cPatientProfile()
            {
                PatientId = liPatientMoeID,
                GlucoseTargetLower = 80,
                GlucoseTargetUpper = 120,
                GlucoseHyper = 220,
                GlucoseHypo = 60
            };
            await new cPatientProfileRepository(poStorageService).Insert(liPatientProfileMoe);

            // Only the first patient's key leaves the method; the other keys are used only for
            // their mapping rows.
            return loPatientSimpsonAPKey;
        }

        /// <summary>
        /// Writes the country, locale and glucose-unit settings, seeds three patients in order,
        /// then stores the first patient's app profile key as the last-used profile setting.
        /// </summary>
        public async static Task CreateSampleData(iStorageService poStorageService)
        {

            var liSettingsGlobalRepository = new cSettingsGlobalRepository(poStorageService);

            // These three settings go through InsertOrUpdate, while the last-profile setting below
            // uses plain Insert.
            await liSettingsGlobalRepository.InsertOrUpdate(new cSettingsGlobal { Key = "String.Country", Value = "Schweiz" });
            await liSettingsGlobalRepository.InsertOrUpdate(new cSettingsGlobal { Key = "String.Locale", Value = "en-GB" });
            // The unit enum is stored as its integer value converted to a string.
            await liSettingsGlobalRepository.InsertOrUpdate(new cSettingsGlobal { Key = "Integer.BloodGlucoseUnit", Value = ((int)eBloodGlucoseUnit.BasedOnWeight).ToString() });

            var loAppProfileID = Guid.Empty;

            // Of the three creators called here, only this one returns a key; the other two return
            // a Task with no result.
            loAppProfileID = await cDesignTimeDataCreator.CreateWalterMeier(poStorageService);

            await cDesignTimeDataCreator.CreateBettinaMeier(poStorageService);

            await cDesignTimeDataCreator.CreateRebeccaMeier(poStorageService);
            // select active profile
            if (loAppProfileID != Guid.Empty)
            {
                // The key name comes from cSettingKeys.DBKey, and the value is the Guid in its
                // default string form; a fresh repository is built for this insert.
                var liAppProfileId = new cSettingsGlobal { Key = cSettingKeys.DBKey(cSettingKeys.GlobalSettings.String.LastProfileId), Value = loAppProfileID.ToString() };
                var liSettingsGlobalRepository22 = new cSettingsGlobalRepository(poStorageService);
                await liSettingsGlobalRepository22.Insert(liAppProfileId);
            }
        }


        /// <summary>
        /// Inserts generated glucose readings for one patient, with each insert awaited in turn, so
        /// the 217 rows go in one at a time.
        /// </summary>
        public async static Task CreateEvents(iStorageService poStorageService, Guid poPatientId)
        {
            var cEventRepository = new cEventRepository(poStorageService);
            // The day runs from 1 to 31, seven hours per day (3, 6, 9, 12, 15, 18, 21), giving 31
            // × 7 = 217 readings; 31 stays valid because the month built below has 31 days.
            for (int liDay = 1; liDay < 32; liDay++)
            {
                for (int liHour = 3; liHour < 24; liHour = liHour + 3)
                {
                    // The minute is 59 % day, so readings do not all land on the hour: day 1 gives
                    // minute 0, day 7 gives 3 and day 31 gives 28.
                    var liDate = new DateTime(2016, 01, liDay, liHour, 59 % liDay, 0);
                    // The value is (hour % 7) * 50 + 10, so hours 3, 6, 9, 12, 15, 18 and 21 yield
                    // 160, 310, 110, 260, 60, 210 and 10 on every day; the manual flag chooses the
                    // event type in CreateEventBloodGlucose.
                    await cEventRepository.Insert(CreateEventBloodGlucose(poPatientId, (liHour + liDay % 2) == 0, (liHour % 7) * 50 + 10, liDate), false, true);
                }
            }
        }

        /// <summary>
        /// Builds an unsaved glucose event. The manual flag sets both EventSourceIsManualEntry and
        /// the choice between the manual and pump event types. The date is copied into
        /// EventDateTimeUTC as given, with no kind conversion.
        /// </summary>
        private static cEvent CreateEventBloodGlucose(Guid pPatientId, Boolean pbManual, int piValueMgDl, DateTime liDate)
        {
            var liEvent = new cEvent
            {
                EventDateTimeUTC = liDate,
                EventId = Guid.NewGuid(),
                EventSourceIsManualEntry = pbManual,
                EventTypeId = pbManual ? (int)eDBSupportedEvent.BloodGlucoseManual : (int)eDBSupportedEvent.BloodGlucosePump,
                PatientId = pPatientId,
                UserComment = "Added by Testcode",
                Value = piValueMgDl.ToString()
            };

            return liEvent;
        }
    }
}

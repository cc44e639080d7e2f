using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using MvvmCross.Plugins.File;
using Valrolin.mylife.Apps.Common.Entities;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.Services;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc;
using Valrolin.mylife.Apps.Services.UIService.UIEventService;
using Valrolin.mylife.Apps.Services.UIService.UISettingsService;
using Valrolin.mylife.Apps.UI.Core.Services;
using Xunit;
using static Valrolin.mylife.Apps.Resources.Constants.cSettingKeys;

namespace Valrolin.mylife.Apps.Tests
{
    public class cUIServiceTests
    {
        // the platform services of 001_UI, as the tests hand them in through the project's interfaces
        class cPlatform : iPathService, iFileService, iPCLFrameworkService, iDeviceInformationService, iFormattingService
        {
            public string Folder = Path.Combine(Path.GetTempPath(), "mylife-tests", Guid.NewGuid().ToString());
            public string ServiceHostAddress;
            public string GetPathForDatabaseBackup() => Path.Combine(Folder, "Download");
            public string GetPersonalFolder() => Directory.CreateDirectory(Folder).FullName;
            public bool Exists(string poPath) => File.Exists(poPath);
            public void Delete(string poPath) => File.Delete(poPath);
            public List<string> GetKeys(ResourceManager poRM) => poRM.GetResourceSet(CultureInfo.InvariantCulture, true, true).Cast<DictionaryEntry>().Select(loEntry => (string)loEntry.Key).ToList();
            public string GetSettingValueByKey(string ptKey) => ptKey == "service_host_address" ? ServiceHostAddress : null;
            public string getDeviceSystemLanguage() => "en-GB";
            public string GetAppVersion() => "1.0";
            public string GetAppVersionForWebservices() => "1.0";
            public int GetAppVersionPatchLevel() => 0;
            public int GetAppVersionCode() => 1;
            public eNetworkState getDeviceNetworkState() => eNetworkState.Wifi;
            public int getAppPlattform() => cCommon.PLATFORM_IDENTIFIER_ANDROID;
            public string GetDecimalSeparator() => ".";
            public string ConvertToDeviceShortDateFormat(DateTime poDateTime) => poDateTime.ToShortDateString();
            public string ConvertToDeviceTimeFormat(DateTime poDateTime) => poDateTime.ToShortTimeString();
            public string ConvertToDeviceDateTimeFormat(DateTime poDateTime) => poDateTime.ToString();
        }

        readonly cPlatform moPlatform = new cPlatform();
        readonly cStorageService moStorage;
        readonly cTransaction moTransaction = new cTransaction();
        readonly cUIPatientService moPatients;
        readonly cUIAppProfileService moProfiles;

        public cUIServiceTests()
        {
            moStorage = new cStorageService(moPlatform, new MvxFileStore(moPlatform.Folder), null, new cDatabaseCreatorAsync(moTransaction), moPlatform, moPlatform);
            moPatients = new cUIPatientService(moStorage, moTransaction);
            moProfiles = new cUIAppProfileService(moStorage, moPatients, moTransaction);
        }

        cUISettingsService Settings() => new cUISettingsService(moStorage, moProfiles, moPlatform, moPlatform);

        [Fact]
        public async Task AProfileIsCreatedWithItsPatientAndListed()
        {
            Guid[] laIds = await moProfiles.CreateAppProfileAndPatient();

            var loProfile = Assert.Single(await moProfiles.GetAppProfilesAndPatients());
            Assert.Equal((laIds[0], laIds[1]), (loProfile.ProfileId, loProfile.PatientId));
            Assert.Equal(laIds[1], (await moPatients.GetPatient(laIds[1])).Id);
            Assert.NotNull(await new cUIBolusCalcService(moStorage, moTransaction).GetBolusCalcSettings(laIds[1]));
        }

        [Fact]
        public async Task SettingsRoundTripGloballyPerProfileThroughThePatientAndInTheAccountStore()
        {
            Guid[] laIds = await moProfiles.CreateAppProfileAndPatient();
            cUISettingsService loSettings = Settings();

            Assert.Equal(eBloodGlucoseUnit.BasedOnMolarity, await loSettings.GetBGUnit());
            await loSettings.SetGlobalSetting(GlobalSettings.Integer.BloodGlucoseUnit, (int)eBloodGlucoseUnit.BasedOnWeight);
            await loSettings.SetGlobalSetting(GlobalSettings.String.LastProfileId, laIds[0].ToString());
            await loSettings.SetProfileSetting(ProfileSettings.String.CountryLocal, laIds[0], "Italy");
            await loSettings.SetPatientSetting(ProfileSettings.Bool.AutomaticSyncEnabled, laIds[1], false);
            await loSettings.SaveAccountStoreSettingForProfile(cAccountStoreSettings.String.LOGIN, laIds[0], "patient@mylife.example");

            cUISettingsService loRestarted = Settings();
            var loFrequent = await loRestarted.GetFrequentlyUsedSettings();
            Assert.Equal((eBloodGlucoseUnit.BasedOnWeight, laIds[1]), (loFrequent.BloodGlucoseUnit, loFrequent.LastSelectedPatient));
            Assert.Equal("Italy", await loRestarted.GetPatientSetting(ProfileSettings.String.CountryLocal, laIds[1], null));
            Assert.False(await loRestarted.GetProfileSetting(ProfileSettings.Bool.AutomaticSyncEnabled, laIds[0], true));
            Assert.Equal("patient@mylife.example", await loRestarted.GetPatientSetting(cAccountStoreSettings.String.LOGIN, laIds[1], null));
            Assert.False(await loRestarted.IsConnectedToCloud(laIds[0]));
            loRestarted.SetTransientSetting(cAccountStoreSettings.String.PASSWORD.ToString(), laIds[0], "secret");
            Assert.True(await loRestarted.IsConnectedToCloud(laIds[0]));

            await loRestarted.RemoveAccountStoreAccount(laIds[0]);
            Assert.Equal("", await Settings().GetAccountStoreSettingForProfile(cAccountStoreSettings.String.LOGIN, laIds[0]));
        }

        [Fact]
        public async Task EnteredEventsComeBackForTheLogbookNewestFirstPageByPageAndADeletedOneIsGone()
        {
            Guid[] laIds = await moProfiles.CreateAppProfileAndPatient();
            var loEvents = new cUIEventService(moStorage, null, Settings(), moPatients, moTransaction);
            DateTime ldtMorning = DateTime.Today.AddHours(8), ldtNoon = DateTime.Today.AddHours(12);
            await loEvents.EnterEventData(laIds[1], ldtMorning, 120m, 60m, null, 6m, null, "breakfast", new[] { eMarker.PreMeal }, false);
            await loEvents.EnterEventData(laIds[1], ldtNoon, 95m, null, null, null, 30, "", new eMarker[0], true);
            EventFactory<aEvent> loFactory = (loEvent, leBGValueType, loEventType, loProfile) => loEvent;

            var laDay = (await loEvents.GetEventsForLogbook(DateTime.Today, DateTime.Today.AddDays(1), laIds[1], loFactory)).ToList();
            Assert.Equal(new[] { ldtNoon, ldtNoon, ldtNoon, ldtMorning, ldtMorning, ldtMorning }, laDay.Select(loE => loE.EventDateTimeLocal));
            Assert.Equal(new[] { (int)eEvents.BloodGlucoseManual, (int)eEvents.BolusByPen, (int)eEvents.CarboHydrate }, laDay.Skip(3).Select(loE => loE.EventTypeId).OrderBy(li => li));
            Assert.Equal("breakfast", laDay[3].UserComment);

            DateTime? ldtPrevious = await loEvents.GetDateOfNewestLogbookEventOlderThan(laIds[1], ldtNoon);
            Assert.Equal(ldtMorning, ldtPrevious);
            var laPage = (await loEvents.GetEventsForLogbook(ldtPrevious.Value.Date, ldtNoon, laIds[1], loFactory)).ToList();
            Assert.Equal(laDay.Skip(3).Select(loE => loE.EventId), laPage.Select(loE => loE.EventId));

            Assert.True(await loEvents.DeleteEvent(laPage[0]));
            Assert.DoesNotContain(laPage[0].EventId, (await loEvents.GetEventsForLogbook(DateTime.Today, DateTime.Today.AddDays(1), laIds[1], loFactory)).Select(loE => loE.EventId));
            Assert.Null(await loEvents.GetDateOfNewestLogbookEventOlderThan(laIds[1], ldtMorning));
        }

        [Fact]
        public async Task TheBolusCalculatorTakesTheTimeSlotOfTheTimeOfDay()
        {
            Guid loPatientId = (await moProfiles.CreateAppProfileAndPatient())[1];
            var loCalc = new cUIBolusCalcService(moStorage, moTransaction);
            int liId = (await loCalc.GetBolusCalcSettings(loPatientId)).Id.Value;
            TimeSpan loNoon = TimeSpan.FromHours(12);
            await loCalc.SetBolusCalcSettingsTargetBG(liId, new[] { new cBolusCalcSettingsTargetBG { EndTime = loNoon, TargetBGValueInMgPerDl = 100 }, new cBolusCalcSettingsTargetBG { StartTime = loNoon, TargetBGValueInMgPerDl = 120 } });
            await loCalc.SetBolusCalcSettingsCorrectionFactor(liId, new[] { new cBolusCalcSettingsCorrectionFactor { EndTime = loNoon, CorrectionFactorValueInMgPerDlPerU = 50 }, new cBolusCalcSettingsCorrectionFactor { StartTime = loNoon, CorrectionFactorValueInMgPerDlPerU = 40 } });
            await loCalc.SetBolusCalcSettingsICRatio(liId, new[] { new cBolusCalcSettingsICRatio { EndTime = loNoon, ICRatioValueInGCarbs = 10 }, new cBolusCalcSettingsICRatio { StartTime = loNoon, ICRatioValueInGCarbs = 12 } });

            bool lbMorning = DateTime.Now.TimeOfDay < loNoon;
            cBolusCalcResult loResult = await loCalc.CalculateBolus(loPatientId, eBloodGlucoseUnit.BasedOnWeight, 200m, 60m, 0m);

            Assert.True(loResult.CalculationSucceeded);
            Assert.Equal(lbMorning ? 10m : 12m, loResult.CurrentTimeslotSettings.ICRatioValueInGCarbs);
            Assert.Equal(lbMorning ? (2m, 6m) : (2m, 5m), (loResult.CalculatedCorrectionBolus.Value, loResult.CalculatedMealBolus.Value));
            Assert.False((await loCalc.CalculateBolus(Guid.NewGuid(), eBloodGlucoseUnit.BasedOnWeight, 200m, 60m, 0m)).CalculationSucceeded);
        }
    }
}

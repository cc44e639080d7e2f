using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading.Tasks;
using MvvmCross.Plugins.File;
using Valrolin.mylife.CloudServer;
using Valrolin.mylife.Apps.Common.Entities;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.Cloud;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.Services;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc;
using Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService;
using Valrolin.mylife.Apps.Services.UIService.UIEventService;
using Valrolin.mylife.Apps.Services.UIService.UISettingsService;
using Valrolin.mylife.Apps.UI.Core.Services;
using Xunit;
using static Valrolin.mylife.Apps.Resources.Constants.cSettingKeys;

namespace Valrolin.mylife.Apps.Tests
{
    public class cUIServiceTests
    {
        // the platform's dialogs (001_UI cDroidDialogService): each is answered with its default, the sync dialog closes
        public class cDialogs : DispatchProxy
        {
            protected override object Invoke(MethodInfo poMethod, object[] paArgs)
            {
                Type loType = poMethod.ReturnType;
                if (loType == typeof(IDisposable)) return new MemoryStream();
                if (loType == typeof(Task)) return Task.CompletedTask;
                if (loType.IsGenericType && loType.GetGenericTypeDefinition() == typeof(Task<>))
                {
                    Type loResult = loType.GenericTypeArguments[0];
                    return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(loResult).Invoke(null, new[] { loResult.IsValueType ? Activator.CreateInstance(loResult) : null });
                }
                return null;
            }
        }

        // one phone: its platform, its databases and the UI services joined as the app's start joins them
        class cPhone
        {
            public readonly cTestPlatform Platform = new cTestPlatform { NetworkState = eNetworkState.Wifi };
            public readonly cTransaction Transaction = new cTransaction();
            public readonly cStorageService Storage;
            public readonly cUIPatientService Patients;
            public readonly cUIAppProfileService Profiles;
            public readonly cUISettingsService Settings;
            public readonly cCloudService Cloud;
            public readonly cUiCountrySelectionService Countries;
            public readonly cUIOnlineAccountService Account;
            public readonly cUIEventService Events;

            public cPhone(string ptCloudUrl = null)
            {
                Platform.ServiceHostAddress = ptCloudUrl;
                Storage = Platform.CreateStorage(Transaction);
                Patients = new cUIPatientService(Storage, Transaction);
                Profiles = new cUIAppProfileService(Storage, Patients, Transaction);
                Settings = new cUISettingsService(Storage, Profiles, Platform, Platform);
                var loDialogs = DispatchProxy.Create<iUIDialogService, cDialogs>();
                Cloud = new cCloudService(Platform, new cWebServiceHostAddressProvider(Platform, Settings));
                Countries = new cUiCountrySelectionService(Settings, Cloud, loDialogs, Platform);
                Account = new cUIOnlineAccountService(Storage, Platform, Cloud, Settings, loDialogs, new cLoggingService(Storage), Patients, Transaction, null, new cGarvoDorConnectionStateService(), Countries, new cUIBolusCalcService(Storage, Transaction));
                Events = new cUIEventService(Storage, Account, Settings, Patients, Transaction);
            }
        }

        readonly cPhone moPhone = new cPhone();

        cUISettingsService Settings() => new cUISettingsService(moPhone.Storage, moPhone.Profiles, moPhone.Platform, moPhone.Platform);

        [Fact]
        public async Task AProfileIsCreatedWithItsPatientAndListed()
        {
            Guid[] laIds = await moPhone.Profiles.CreateAppProfileAndPatient();

            var loProfile = Assert.Single(await moPhone.Profiles.GetAppProfilesAndPatients());
            Assert.Equal((laIds[0], laIds[1]), (loProfile.ProfileId, loProfile.PatientId));
            Assert.Equal(laIds[1], (await moPhone.Patients.GetPatient(laIds[1])).Id);
            Assert.NotNull(await new cUIBolusCalcService(moPhone.Storage, moPhone.Transaction).GetBolusCalcSettings(laIds[1]));
        }

        [Fact]
        public async Task SettingsRoundTripGloballyPerProfileThroughThePatientAndInTheAccountStore()
        {
            Guid[] laIds = await moPhone.Profiles.CreateAppProfileAndPatient();
            cUISettingsService loSettings = moPhone.Settings;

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
            Guid[] laIds = await moPhone.Profiles.CreateAppProfileAndPatient();
            cUIEventService loEvents = moPhone.Events;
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
            Guid loPatientId = (await moPhone.Profiles.CreateAppProfileAndPatient())[1];
            var loCalc = new cUIBolusCalcService(moPhone.Storage, moPhone.Transaction);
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

        static cCloudServer Cloud() => new cCloudServer(0, Path.Combine(Path.GetTempPath(), "mylife-tests", "cloud-" + Guid.NewGuid()));

        [Fact]
        public async Task TheCloudDecidesWhetherThisVersionIsBlockedAndGivesTheDistributors()
        {
            string ltState = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mylife-tests", "cloud-" + Guid.NewGuid())).FullName;
            File.WriteAllText(Path.Combine(ltState, "settings.json"), "{ \"BlockedVersions\": [ { \"Platform\": 2, \"Version\": \"1.0\" } ] }");
            using var loServer = new cCloudServer(0, ltState);
            var loPhone = new cPhone(loServer.Url);

            Assert.True(await loPhone.Account.IsVersionBlocked());
            Assert.False(await loPhone.Account.IsUpdateAvailable());
            await loPhone.Account.SynchronizeDistributorList();
            Assert.NotEmpty(await loPhone.Account.GetDistributors());
        }

        [Fact]
        public async Task TheChosenCountrysServerBecomesTheCloudHost()
        {
            using cCloudServer loDefault = Cloud(), loSelector = Cloud();
            var loPhone = new cPhone(loDefault.Url);
            Guid loProfileId = (await loPhone.Profiles.CreateAppProfileAndPatient())[0];
            await loPhone.Settings.SetGlobalSetting(GlobalSettings.String.LastProfileId, loProfileId.ToString());
            await loPhone.Settings.SetGlobalSetting(GlobalSettings.String.CountrySelectorUrl, loSelector.Url);
            Assert.True(await loPhone.Cloud.CreateAccount("ben@mylife.example", "Secret123", "DE", "Ben", "Muster", "de-DE"));

            Assert.True(await loPhone.Countries.TrySelectCountryForNewAccountAsync("ben@mylife.example", "IT", loProfileId));

            Assert.Equal("IT", await loPhone.Countries.SelectedCountryAsync(loProfileId));
            Assert.Equal(loSelector.Url, await new cWebServiceHostAddressProvider(loPhone.Platform, loPhone.Settings).GetWebServiceUrl());
            Assert.True(await loPhone.Cloud.CreateAccount("ben@mylife.example", "Secret123", "IT", "Ben", "Muster", "it-IT"));
        }

        [Fact]
        public async Task AnAccountIsCreatedLoggedIntoOnASecondPhoneAndItsEventsSyncBothWays()
        {
            const string LOGIN = "anna@mylife.example", PASSWORD = "Secret123";
            using cCloudServer loServer = Cloud();
            cPhone loFirst = new cPhone(loServer.Url), loSecond = new cPhone(loServer.Url);
            Guid[] laFirst = await loFirst.Profiles.CreateAppProfileAndPatient(), laSecond = await loSecond.Profiles.CreateAppProfileAndPatient();
            EventFactory<aEvent> loFactory = (loEvent, leBGValueType, loEventType, loProfile) => loEvent;
            async Task<List<int>> Logbook(cPhone poPhone, Guid poPatientId) =>
                (await poPhone.Events.GetEventsForLogbook(DateTime.Today, DateTime.Today.AddDays(1), poPatientId, loFactory)).Select(loE => loE.EventTypeId).OrderBy(li => li).ToList();

            // the account as cCreateCloudAccountTermsAndPrivacyViewModel creates it, then its patient
            Assert.True(await loFirst.Account.CreateAccount(new cNewAccountEntity { LoginName = LOGIN, Password = PASSWORD, Country = "DE", Firstname = "Anna", Lastname = "Muster", Language = "de-DE", ProfileId = laFirst[0] }));
            await loFirst.Settings.SaveAccountStoreSettingForProfile(cAccountStoreSettings.String.LOGIN, laFirst[0], LOGIN);
            await loFirst.Settings.SaveAccountStoreSettingForProfile(cAccountStoreSettings.String.PASSWORD, laFirst[0], PASSWORD);
            Assert.True(await loFirst.Account.CreatePatient(laFirst[1], PASSWORD));
            await loFirst.Events.EnterEventData(laFirst[1], DateTime.Today.AddHours(8), 120m, 60m, null, null, null, "", new eMarker[0], false);
            Assert.Equal(eAutomaticSyncResult.SuccessfullySynchronized, await loFirst.Account.StartManualSync(laFirst[1]));

            Assert.Equal(eLoginState.Succesful, await loSecond.Account.LoginDuringSetup(laSecond[1], laSecond[0], LOGIN, PASSWORD));
            Assert.Equal(new[] { (int)eEvents.BloodGlucoseManual, (int)eEvents.CarboHydrate }, await Logbook(loSecond, laSecond[1]));

            await loSecond.Settings.SaveAccountStoreSettingForProfile(cAccountStoreSettings.String.LOGIN, laSecond[0], LOGIN);
            await loSecond.Settings.SaveAccountStoreSettingForProfile(cAccountStoreSettings.String.PASSWORD, laSecond[0], PASSWORD);
            await loSecond.Events.EnterEventData(laSecond[1], DateTime.Today.AddHours(9), null, null, null, 4m, null, "", new eMarker[0], false);
            Assert.Equal(eAutomaticSyncResult.SuccessfullySynchronized, await loSecond.Account.StartManualSync(laSecond[1]));
            var laAutomatic = new List<eAutomaticSyncResult>();
            loFirst.Account.OnAutomaticSync += (poSender, peResult) => laAutomatic.Add(peResult);
            await loFirst.Account.StartRestrictedAutomaticSync(laFirst[1], false);
            Assert.Equal(new[] { eAutomaticSyncResult.SuccessfullySynchronized }, laAutomatic);
            Assert.Equal(new[] { (int)eEvents.BloodGlucoseManual, (int)eEvents.BolusByPen, (int)eEvents.CarboHydrate }, await Logbook(loFirst, laFirst[1]));
            Assert.Equal(eLoginState.FailedSendPatient, await loSecond.Account.LoginFinishedSetup(await loSecond.Patients.GetPatient(laSecond[1]), laSecond[0], LOGIN, "Wrong1234"));
        }
    }
}

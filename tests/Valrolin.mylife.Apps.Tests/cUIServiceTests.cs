/*
 * Tests the phone's UI services against a test platform and storage, and some tests also run local
 * cloud servers. The tests cover bolus calculation by time of day, version blocking and
 * distributor sync, concurrent web calls, and country-based choice of the cloud host. Each test
 * builds its services through cPhone, which creates them in dependency order. Dialog calls go
 * through a proxy that answers every method with a default value. Each cloud server keeps its
 * state in its own fresh temporary directory, so tests share no server state.
 */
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
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.Logging;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.Services;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc;
using Valrolin.mylife.Apps.Services.UIService.UIOnlineAccountService;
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
            /// <summary>
            /// Every call on the proxied dialog interface arrives here, and the reply is chosen
            /// only from the method's return type.
            /// </summary>
            protected override object Invoke(MethodInfo poMethod, object[] paArgs)
            {
                Type loType = poMethod.ReturnType;
                // Any disposable satisfies the caller, and disposing an empty MemoryStream has no
                // further effect.
                if (loType == typeof(IDisposable)) return new MemoryStream();
                if (loType == typeof(Task)) return Task.CompletedTask;
                // For Task<T> a completed task holding default(T) is returned. For example,
                // Task<bool> yields false and Task<string> yields null.
                if (loType.IsGenericType && loType.GetGenericTypeDefinition() == typeof(Task<>))
                {
                    Type loResult = loType.GenericTypeArguments[0];
                    // Reflection is needed because T is known only at run time, so FromResult is
                    // closed over it here.
                    return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(loResult).Invoke(null, new[] { loResult.IsValueType ? Activator.CreateInstance(loResult) : null });
                }
                // Void methods and any other return types get null.
                return null;
            }
        }

        // one phone: its platform, its databases and the UI services joined as the app's start joins them
        class cPhone
        {
            /// <summary>
            /// Field initializers run before the constructor body, so Platform already exists and
            /// reports Wifi when the services are built.
            /// </summary>
            public readonly cTestPlatform Platform = new cTestPlatform { NetworkState = eNetworkState.Wifi };
            public readonly cTransaction Transaction = new cTransaction();
            public readonly cStorageService Storage;
            public readonly cUIPatientService Patients;
            public readonly cUIAppProfileService Profiles;
            public readonly cUISettingsService Settings;
            public readonly cCloudService Cloud;
            public readonly cUiCountrySelectionService Countries;
            public readonly cUIOnlineAccountService Account;

            public cPhone(string ptCloudUrl = null)
            {
                // The host address must be set before the cloud service and its address provider
                // are created. A null address leaves the phone without a server.
                Platform.ServiceHostAddress = ptCloudUrl;
                // Each later service takes ones built before it, so the order of these assignments
                // must stay as it is.
                Storage = Platform.CreateStorage(Transaction);
                Patients = new cUIPatientService(Storage, Transaction);
                Profiles = new cUIAppProfileService(Storage, Patients, Transaction);
                Settings = new cUISettingsService(Storage, Profiles, Platform, Platform);
                // One proxy instance is shared by the country and account services.
                var loDialogs = DispatchProxy.Create<iUIDialogService, cDialogs>();
                Cloud = new cCloudService(Platform, new cWebServiceHostAddressProvider(Platform, Settings));
                Countries = new cUiCountrySelectionService(Settings, Cloud, loDialogs, Platform);
                Account = new cUIOnlineAccountService(Storage, Platform, Cloud, Settings, loDialogs, new cLoggingService(Storage), Patients, Transaction, null, new cGarvoDorConnectionStateService(), Countries, new cUIBolusCalcService(Storage, Transaction));
            }
        }

        /// <summary>
        /// xUnit creates a new class instance for each test, so every test starts with a fresh
        /// phone and empty storage.
        /// </summary>
        readonly cPhone moPhone = new cPhone();

        [Fact]
        public async Task TheBolusCalculatorTakesTheTimeSlotOfTheTimeOfDay()
        {
            // The second id returned is used as the patient id, while the country test uses the
            // first as the profile id.
            Guid loPatientId = (await moPhone.Profiles.CreateAppProfileAndPatient())[1];
            var loCalc = new cUIBolusCalcService(moPhone.Storage, moPhone.Transaction);
            int liId = (await loCalc.GetBolusCalcSettings(loPatientId)).Id.Value;
            TimeSpan loNoon = TimeSpan.FromHours(12);
            // Both slots split at noon: the first gives only EndTime, so it starts at zero, and
            // the second gives only StartTime.
            await loCalc.SetBolusCalcSettingsTargetBG(liId, new[] { new cBolusCalcSettingsTargetBG { EndTime = loNoon, TargetBGValueInMgPerDl = 100 }, new cBolusCalcSettingsTargetBG { StartTime = loNoon, TargetBGValueInMgPerDl = 120 } });
            await loCalc.SetBolusCalcSettingsCorrectionFactor(liId, new[] { new cBolusCalcSettingsCorrectionFactor { EndTime = loNoon, CorrectionFactorValueInMgPerDlPerU = 50 }, new cBolusCalcSettingsCorrectionFactor { StartTime = loNoon, CorrectionFactorValueInMgPerDlPerU = 40 } });
            await loCalc.SetBolusCalcSettingsICRatio(liId, new[] { new cBolusCalcSettingsICRatio { EndTime = loNoon, ICRatioValueInGCarbs = 10 }, new cBolusCalcSettingsICRatio { StartTime = loNoon, ICRatioValueInGCarbs = 12 } });

            // The time is read just before the calculation, so the expected values follow the slot
            // that applies at that moment.
            bool lbMorning = DateTime.Now.TimeOfDay < loNoon;
            cBolusCalcResult loResult = await loCalc.CalculateBolus(loPatientId, eBloodGlucoseUnit.BasedOnWeight, 200m, 60m, 0m);

            Assert.True(loResult.CalculationSucceeded);
            Assert.Equal(lbMorning ? 10m : 12m, loResult.CurrentTimeslotSettings.ICRatioValueInGCarbs);
            // With 200 and 60 as inputs, the morning gives (200−100)/50 = 2 and 60/10 = 6. The
            // afternoon gives (200−120)/40 = 2 and 60/12 = 5.
            Assert.Equal(lbMorning ? (2m, 6m) : (2m, 5m), (loResult.CalculatedCorrectionBolus.Value, loResult.CalculatedMealBolus.Value));
            // A random patient id has no bolus settings, so the calculation must report failure.
            Assert.False((await loCalc.CalculateBolus(Guid.NewGuid(), eBloodGlucoseUnit.BasedOnWeight, 200m, 60m, 0m)).CalculationSucceeded);
        }

        /// <summary>
        /// Port 0 is passed, so tests read the address from Url instead of building it.
        /// </summary>
        static cCloudServer Cloud() => new cCloudServer(0, Path.Combine(Path.GetTempPath(), "mylife-tests", "cloud-" + Guid.NewGuid()));

        [Fact]
        public async Task TheCloudDecidesWhetherThisVersionIsBlockedAndGivesTheDistributors()
        {
            // The directory is made by hand because settings.json must exist before the server
            // starts.
            string ltState = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mylife-tests", "cloud-" + Guid.NewGuid())).FullName;
            File.WriteAllText(Path.Combine(ltState, "settings.json"), "{ \"BlockedVersions\": [ { \"Platform\": 2, \"Version\": \"1.0\" } ] }");
            // The using declaration disposes the server when the method ends.
            using var loServer = new cCloudServer(0, ltState);
            var loPhone = new cPhone(loServer.Url);

            Assert.True(await loPhone.Account.IsVersionBlocked());
            // A blocked version is not also reported as having an update.
            Assert.False(await loPhone.Account.IsUpdateAvailable());
            // The distributor list is empty until it has been synchronized.
            await loPhone.Account.SynchronizeDistributorList();
            Assert.NotEmpty(await loPhone.Account.GetDistributors());
        }

        // two calls of one web method at once: each gets the answer to its own request
        [Fact]
        public async Task CallsAtOnceGetTheirOwnAnswers()
        {
            using cCloudServer loServer = Cloud();
            var loPhone = new cPhone(loServer.Url);
            // Both accounts must exist before terms can be set for one of them.
            foreach (string lsLogin in new[] { "anna@mylife.example", "ben@mylife.example" })
                Assert.True(await loPhone.Cloud.CreateAccount(lsLogin, "Secret123", "DE", "Ben", "Muster", "de-DE"));
            await loPhone.Cloud.SetUsersAcceptedTerms2018(new[] { "ben@mylife.example" });

            // Both calls start before either is awaited. WhenAll keeps argument order, so false
            // then true means neither answer was swapped.
            bool[] laAccepted = await Task.WhenAll(loPhone.Cloud.HasAcceptedTerms2018(new[] { "anna@mylife.example" }), loPhone.Cloud.HasAcceptedTerms2018(new[] { "ben@mylife.example" }));

            Assert.Equal(new[] { false, true }, laAccepted);
        }

        [Fact]
        public async Task TheChosenCountrysServerBecomesTheCloudHost()
        {
            using cCloudServer loDefault = Cloud(), loSelector = Cloud();
            var loPhone = new cPhone(loDefault.Url);
            Guid loProfileId = (await loPhone.Profiles.CreateAppProfileAndPatient())[0];
            // The last profile id is stored before the country selection runs.
            await loPhone.Settings.SetGlobalSetting(GlobalSettings.String.LastProfileId, loProfileId.ToString());
            await loPhone.Settings.SetGlobalSetting(GlobalSettings.String.CountrySelectorUrl, loSelector.Url);
            Assert.True(await loPhone.Cloud.CreateAccount("ben@mylife.example", "Secret123", "DE", "Ben", "Muster", "de-DE"));

            Assert.True(await loPhone.Countries.TrySelectCountryForNewAccountAsync("ben@mylife.example", "IT", loProfileId));

            Assert.Equal("IT", await loPhone.Countries.SelectedCountryAsync(loProfileId));
            // A newly built provider returns the selector's address, so the choice was saved in
            // settings.
            Assert.Equal(loSelector.Url, await new cWebServiceHostAddressProvider(loPhone.Platform, loPhone.Settings).GetWebServiceUrl());
            // The same login is created again, now for Italy, through the host chosen after
            // selection.
            Assert.True(await loPhone.Cloud.CreateAccount("ben@mylife.example", "Secret123", "IT", "Ben", "Muster", "it-IT"));
        }
    }
}

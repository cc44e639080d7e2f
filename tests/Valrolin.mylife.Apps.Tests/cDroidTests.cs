using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Storage;
using Valrolin.mylife.Apps.Services.Storage.ORM;
using Valrolin.mylife.Apps.Services.Storage.Repository;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Droid;
using Xunit;

namespace Valrolin.mylife.Apps.Tests
{
    // the tests of the one Mvx container and the one Android host run one after the other, and with no other test beside them
    [CollectionDefinition("Mvx", DisableParallelization = true)]
    public class cMvxCollection
    {
    }

    // the app of 001_UI on the Android host, started and worked as the launcher (stubs/Android.Launcher) does it
    [Collection("Mvx")] // the host and the Mvx container are one per process
    public class cDroidTests : IDisposable
    {
        // a phone with an empty storage of its own; the app is started at its MainLauncher activity
        readonly string msFolder = Path.Combine(Path.GetTempPath(), "mylife-tests", "droid-" + Guid.NewGuid());
        // what the device showed besides the screens (toasts, intents no app here handles)
        readonly List<string> maMessages = new List<string>();

        public cDroidTests()
        {
            Environment.SetEnvironmentVariable("ANDROID_HOST_DATA", msFolder);
        }

        public void Dispose()
        {
            Stop();
            moCloud?.Dispose();
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = null;
        }

        // a start of the app's process: the Setup runs again, the view models read the settings anew
        void Start()
        {
            typeof(MvxAndroidSetupSingleton).GetField("moSetup", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            typeof(cViewModelBase).GetProperty("moSettings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null); // the settings the app reads once per process
            AndroidHost.Start(typeof(Setup).Assembly.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            Idle();
        }

        // the app closes all its screens
        void Stop()
        {
            AndroidHost.Send(() => AndroidHost.Activities.ToList().ForEach(AndroidHost.Finish));
            Idle();
        }

        // waits until the app is idle; a crash fails the test
        void Idle()
        {
            Assert.True(AndroidHost.WaitIdle(500, 60000, false), "the app is still busy");
            while (AndroidHost.Messages.TryDequeue(out string lsMessage))
            {
                Assert.False(lsMessage.StartsWith("crash:"), lsMessage);
                maMessages.Add(lsMessage);
            }
        }

        void Do(Action poAction)
        {
            AndroidHost.Send(poAction);
            Idle();
        }

        // what is shown: the top activity's or dialog's type name, and the texts of its views shown
        string Screen => AndroidHost.TopScreen?.GetType().Name;
        List<string> Texts => Views().Where(v => v is TextView && Shown(v)).Select(v => ((TextView)v).Text).ToList();

        static IEnumerable<View> Views(View poView = null)
        {
            poView ??= AndroidHost.TopScreen is Dialog loDialog ? loDialog.WindowContent : ((Activity)AndroidHost.TopScreen).WindowContent;
            return new[] { poView }.Concat(poView is ViewGroup loGroup ? Enumerable.Range(0, loGroup.ChildCount).SelectMany(i => Views(loGroup.GetChildAt(i))) : new View[0]);
        }

        static bool Shown(View poView) => poView.Visibility == ViewStates.Visible && (poView.Parent is not View loParent || Shown(loParent));

        // the view of the layout's id name on the screen, a shown one first
        static View Find(string psId) =>
            Views().Where(v => v.Id != View.NoId && Android.Content.Res.Resources.System.GetResourceEntryName(v.Id) == psId).OrderBy(v => Shown(v) ? 0 : 1).FirstOrDefault()
            ?? throw new ArgumentException("no view " + psId + " on " + AndroidHost.TopScreen);

        // a tap goes to the view, else up to the first parent that takes clicks; a list's item is item-clicked
        void Tap(string psId) => Do(() =>
        {
            View loView = Find(psId);
            Assert.True(loView.Enabled && Shown(loView), psId + " is not enabled or not shown");
            (AndroidHost.TopScreen as Activity)?.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down));
            for (; loView != null; loView = loView.Parent as View)
                if (loView.Parent is AdapterView loList)
                {
                    int liIndex = loList.IndexOfChild(loView);
                    loList.PerformItemClick(loView, liIndex, loList.GetItemIdAtPosition(liIndex));
                    return;
                }
                else if (loView.PerformClick())
                    return;
        });

        void Type(string psId, string psText) => Do(() =>
        {
            var loView = (TextView)Find(psId);
            loView.RequestFocus();
            loView.Text = psText;
        });

        // picks an item: a spinner selects it, a list clicks it, a pager turns to it
        void Item(string psId, int piIndex) => Do(() =>
        {
            View loView = Find(psId);
            if (loView is Spinner loSpinner)
                loSpinner.SetSelection(piIndex);
            else if (loView is AdapterView loList)
                loList.PerformItemClick(loList.GetChildAt(piIndex), piIndex, loList.GetItemIdAtPosition(piIndex));
            else
                loView.GetType().GetProperty("CurrentItem").SetValue(loView, piIndex);
        });

        void Back()
        {
            AndroidHost.Back();
            Idle();
        }

        // the start: SplashScreen runs the Setup (App, AppStart), cSplashViewModel finds no profile and shows the setup welcome
        [Fact]
        public void AFreshStartShowsTheSetupWelcome()
        {
            Start();
            Assert.Equal("cSetup", Screen);
            Assert.True(Shown(Find("btnSetupNow")));
        }

        // the start: once the setup wizard and the tutorial have made a profile, the next start goes to the main screen's Last values
        [Fact]
        public async Task TheNextStartShowsTheLastValues()
        {
            await StartAtTheMainScreen();
            Assert.Equal("cMainView", Screen);
            Assert.True(Shown(Find("txtLastBG")));
        }

        // ---- the main screen: Last values, data entry, logbook, statistics, about

        // a profile made as the setup wizard and the tutorial end it, the app started again at the main screen; these values entered by data entry
        async Task StartAtTheMainScreen(string psCarbs = null, string psBasal = null, string psBolus = null)
        {
            Start();
            Guid[] laIds = await Mvx.Resolve<iUIAppProfileService>().CreateAppProfileAndPatient();
            await Mvx.Resolve<iUIAppProfileService>().SetSetupWizardCompleted(laIds[0], laIds[1]);
            await Mvx.Resolve<iUISettingsService>().SetGlobalSetting(cSettingKeys.GlobalSettings.String.LastProfileId, laIds[0].ToString());
            await Mvx.Resolve<iUISettingsService>().SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.TutorialDisplayed, true);
            Stop();
            Start();
            if (psCarbs == null && psBasal == null && psBolus == null)
                return;
            Tap("btnDataEntry");
            Type("txtCarbohydrates", psCarbs ?? "");
            Type("txtBasal", psBasal ?? "");
            Type("txtBolus", psBolus ?? "");
            Tap("btnConfirm");
        }

        // an item of the side menu
        void Menu(string psItem)
        {
            Do(() => ((Valrolin.mylife.Apps.UI.Droid.Views.cMainView)AndroidHost.TopScreen).DrawerLayout.OpenDrawer(Android.Support.V4.View.GravityCompat.Start));
            Tap(psItem);
        }

        // the Last values work out the insulin on board from the bolus events (sqlite-net queries)
        [Fact]
        public async Task TheLastValuesShowTheInsulinOnBoard()
        {
            await StartAtTheMainScreen(psBolus: "3.5");
            Assert.Equal("3.5", ((TextView)Find("txtIOB")).Text);
        }

        // data entry saves the values to the logbook and goes back to the Last values, which show them
        [Fact]
        public async Task DataEntrySavesTheValues()
        {
            await StartAtTheMainScreen(psCarbs: "45");
            Assert.Equal("cMainView", Screen);
            Assert.Contains("45 g CHO units", Texts);
            // a blood glucose entered in a profile in mmol/L is shown in mmol/L (stored in mg/dL)
            await Mvx.Resolve<iUISettingsService>().SetGlobalSetting(cSettingKeys.GlobalSettings.Integer.BloodGlucoseUnit, (int)eBloodGlucoseUnit.BasedOnMolarity);
            Stop();
            Start();
            Tap("btnDataEntry");
            // a value out of range is refused with the range message, on the dialog over the data entry
            Type("txtBloodGlucose", "55");
            Tap("btnConfirm");
            Assert.Equal("BG 0.6 to 49.9 mmol/L", ((TextView)Find("txtMessageTitle")).Text);
            Tap("btnMessageConfirm");
            Type("txtBloodGlucose", "5.5");
            Tap("btnConfirm");
            Assert.Equal("5.5", ((TextView)Find("txtLastBG")).Text);
        }

        // the logbook shows an entry, and its swipe action deletes it
        [Fact]
        public async Task TheLogbookDeletesAnEntry()
        {
            await StartAtTheMainScreen(psCarbs: "45");
            Menu("nav_logbook");
            Assert.Equal("45 g CHO units", ((TextView)Find("txtValue")).Text);
            Do(() => ((Com.Telerik.Widget.List.RadListView)Find("listView")).Swipe(1));
            Tap("button_delete");
            Tap("btnMessageConfirm");
            Assert.Throws<ArgumentException>(() => Find("txtValue"));
        }

        // the insulin statistics split the day's insulin into bolus and basal
        [Fact]
        public async Task TheStatisticsSplitTheInsulin()
        {
            await StartAtTheMainScreen(psBasal: "1.2", psBolus: "3.5");
            Menu("nav_statistics");
            Item("viewpager", 1);
            Assert.Equal("74", ((TextView)Find("txtBolusPercent")).Text);
        }

        // about shows the app's manufacturer and its version (the manifest's versionName)
        [Fact]
        public async Task AboutShowsTheManufacturer()
        {
            await StartAtTheMainScreen();
            Menu("nav_about");
            Assert.Contains(new cManufacturer().Manufacturer, Texts);
            Assert.Equal("1.6.0", ((TextView)Find("txtAppVersion")).Text);
        }

        // ---- bolus calculator

        // the calculator, on as its settings screen saves it, suggests the bolus from BG and carbs less the insulin on board, and saves it to the logbook
        [Fact]
        public async Task TheBolusCalculatorSuggestsAndSavesTheBolus()
        {
            await StartAtTheMainScreen(psBolus: "2");
            await Mvx.Resolve<iUIBolusCalcService>().SetBolusCalcSettings(new cBolusCalcSettings
            {
                PatientId = (await Mvx.Resolve<iUISettingsService>().GetFrequentlyUsedSettings()).LastSelectedPatient,
                UseSuggestedBolus = true, MinimumBGForCalculationInMgPerDL = 70, MaxBolusInU = 20, DurationOfInsulinActivityInMinutes = 240,
                TargetBGList = new List<cBolusCalcSettingsTargetBG> { new cBolusCalcSettingsTargetBG { TargetBGValueInMgPerDl = 120, TargetBGCorrectionThresholdInMgPerDl = 150 } },
                CorrectionFactorList = new List<cBolusCalcSettingsCorrectionFactor> { new cBolusCalcSettingsCorrectionFactor { CorrectionFactorValueInMgPerDlPerU = 30 } },
                ICRatioList = new List<cBolusCalcSettingsICRatio> { new cBolusCalcSettingsICRatio { ICRatioValueInGCarbs = 10 } }
            });
            Tap("btnBolusCalculator");
            Tap("hmi_review_lastbolusconfirmation_ok");
            Type("txtCarbohydrates", "300");
            Tap("btnCalculate");
            Tap("btnMessageConfirm");
            Tap("btnSave");
            Assert.Equal("cBolusCalculatorView", Screen); // more carbs than the calculator takes: nothing to save
            Type("txtBloodGlucose", "10");
            Type("txtCarbohydrates", "60");
            Tap("btnCalculate");
            Assert.Equal(new[] { "1.9 IU units", "6 IU units", "2.0", "5.9 IU units" }, new[] { "txtCorrectionBolus", "txtMealBolus", "txtIoB", "txtSuggestedBolus" }.Select(i => ((TextView)Find(i)).Text));
            Tap("btnSave");
            Tap("btnSave");
            Assert.Equal("cMainView", Screen);
            Assert.Equal(new[] { "60 g CHO units", "5.9 IU units" }, new[] { "txtLastCarbs", "txtLastBolus" }.Select(i => ((TextView)Find(i)).Text));
            // settings the screen refuses (no insulin duration) leave the calculator on
            Menu("nav_settings");
            Tap("btnBolusCalculatorSettings");
            Item("spnInsulinDuration", 0);
            Tap("btnConfirm");
            Assert.True((await Mvx.Resolve<iUIBolusCalcService>().GetBolusCalcSettings((await Mvx.Resolve<iUISettingsService>().GetFrequentlyUsedSettings()).LastSelectedPatient)).UseSuggestedBolus);
        }

        // the setup: welcome and terms, a local profile through the setup wizard, tutorial, settings, profiles

        // the countries the personal data offers: the distributor list the cloud's sync leaves in the settings database
        static Task Distributors() => Task.WhenAll(new[] { "CH", "DE" }.Select((c, i) => new cDistributorRepository(Mvx.Resolve<iStorageService>()).InsertOrUpdate(new cDistributor { Id = i + 1, Country = c })));

        void Date(string psId, string psDate)
        {
            Tap(psId);
            Do(() => ((DatePicker)Find("datePickerDateDiag")).UpdateDate(int.Parse(psDate[..4]), int.Parse(psDate[5..7]) - 1, int.Parse(psDate[8..])));
            Tap("button1");
        }

        // one time slot on a bolus-calculator list (target BG, correction factor, I:C ratio)
        void Slot(string psList, int piValue)
        {
            Tap(psList);
            Tap("btnAddTimeRange");
            Item("spnValue", piValue);
            Tap("btnConfirm");
            Tap("btnConfirm");
        }

        [Fact]
        public async Task TheSetupWizardMakesALocalProfileAndEndsOnTheLastValues()
        {
            Start();
            await Distributors();
            Tap("btnSetupNow");
            Tap("chkConfirm");
            Tap("btnConfirm");
            Tap("btnLocal");
            Item("spnBGUnit", 0);
            Tap("btnConfirm");
            Type("txtFirstName", "Anna");
            Type("txtLastName", "Muster");
            Item("spnGender", 1);
            Item("spnCountry", 2);
            Date("settings_personal_data_birthday_edittext", "1980-05-01");
            Tap("btnAvatar");
            Item("lstAvatars", 1);
            Tap("btnConfirm");
            Tap("btnConfirm");
            Item("spnDiabetesType", 3);
            Item("spnTherapyType", 2);
            Tap("btnConfirm");
            Tap("swUseBolusCalculator");
            Tap("btnMessageConfirm");
            Item("spnInsulinDuration", 5);
            Item("spnMinBG", 21);
            Slot("btnTargetBG", 31);
            Slot("btnCorrectionFactor", 30);
            Slot("btnICRatio", 10);
            Tap("btnConfirm");
            Tap("btnMessageConfirm");
            Assert.Equal("cTutorialView", Screen);
            Item("view_pager", 11);
            Tap("btnContinue");
            Assert.Equal("cMainView", Screen);
            Assert.Equal("Anna Muster", ((TextView)Find("txtProfileName")).Text);
            var loPatient = await Mvx.Resolve<iUIPatientService>().GetPatient((await Mvx.Resolve<iUIAppProfileService>().GetAppProfilesAndPatients(true)).Single().PatientId);
            Assert.Equal(("Anna", new DateTime(1980, 5, 1)), (loPatient.FirstName, loPatient.DateOfBirthLocalDate?.Date));
        }

        // the main screen's profile (profile id, patient id), with the countries to choose from
        async Task<Guid[]> StartWithProfile()
        {
            await StartAtTheMainScreen();
            await Distributors();
            var loProfile = (await Mvx.Resolve<iUIAppProfileService>().GetAppProfilesAndPatients(true)).Single();
            return new[] { loProfile.ProfileId, loProfile.PatientId };
        }

        [Fact]
        public async Task TheGeneralSettingsStoreTheBGUnit()
        {
            await StartWithProfile();
            Menu("nav_settings");
            Tap("btnGeneralSettings");
            Item("spnLanguage", 1);
            Item("spnBGUnit", 1);
            Tap("btnConfirm");
            Assert.Equal((int)eBloodGlucoseUnit.BasedOnMolarity, await Mvx.Resolve<iUISettingsService>().GetGlobalSetting(cSettingKeys.GlobalSettings.Integer.BloodGlucoseUnit, 0));
            // the main screen starts afresh, and its menu opens the settings again
            Assert.True(Shown(Find("txtLastBG")));
            Menu("nav_settings");
            Find("btnGeneralSettings");
        }

        // the profile's data and its avatar are kept, and the camera's picture (the newest in the device's Pictures folder)
        [Fact]
        public async Task ThePersonalDataAndTheAvatarAreStored()
        {
            Guid[] laIds = await StartWithProfile();
            byte[] laPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");
            File.WriteAllBytes(Path.Combine(msFolder, "sdcard", "Pictures", "photo.png"), laPng);
            Menu("nav_settings");
            Tap("btnPersonalData");
            Tap("btnAvatar");
            Tap("btnTakePicture");
            Item("lstAvatars", 2);
            Tap("btnConfirm");
            Type("txtFirstName", "Ben");
            Type("txtLastName", "Muster");
            Item("spnGender", 2);
            Item("spnCountry", 1);
            Date("settings_personal_data_birthday_edittext", "2010-03-04");
            Tap("btnConfirm");
            Assert.Equal("cMainView", Screen);
            var loProfile = (await Mvx.Resolve<iUIAppProfileService>().GetAppProfileAndPatient(laIds[0])).Single();
            Assert.Equal(("Ben", "Assets/Avatars/avatar_03.png"), ((await Mvx.Resolve<iUIPatientService>().GetPatient(laIds[1])).FirstName, loProfile.ImagePath));
            Assert.Equal(laPng, File.ReadAllBytes(Path.Combine(msFolder, "Images", "image" + laIds[0].ToString("N"))));
        }

        [Fact]
        public async Task TheTherapySettingsAreStored()
        {
            Guid[] laIds = await StartWithProfile();
            Menu("nav_settings");
            Tap("btnTherapySettings");
            Item("spnDiabetesType", 1);
            Item("spnTherapyType", 2);
            Tap("btnConfirm");
            Assert.Equal("cMainView", Screen);
            Assert.Equal(eDiabetesTherapyType.MDI, (await Mvx.Resolve<iUIPatientService>().GetTherapySettings(laIds[1])).DiabetesTherapyType);
        }

        [Fact]
        public async Task TheProfilesListSwitchesToTheOtherProfile()
        {
            Guid[] laFirst = await StartWithProfile();
            Guid[] laSecond = await Mvx.Resolve<iUIAppProfileService>().CreateAppProfileAndPatient();
            await Mvx.Resolve<iUIAppProfileService>().SetSetupWizardCompleted(laSecond[0], laSecond[1]);
            Stop();
            Start();
            Menu("btnSwitchProfile");
            Item("lstProfiles", 1);
            Tap("SelectProfileM600Ok");
            Assert.Equal("cMainView", Screen);
            Assert.Equal(laSecond[0].ToString(), await Mvx.Resolve<iUISettingsService>().GetGlobalSetting(cSettingKeys.GlobalSettings.String.LastProfileId, ""));
        }

        // the cloud (account, login): the app against the stand-in cloud on a free port; the app's
        // setting service_host_address (read once from its app.config), the country selector and the proxies the start made are pointed at it
        Valrolin.mylife.CloudServer.cCloudServer moCloud;

        async Task StartWithTheCloud()
        {
            moCloud ??= new Valrolin.mylife.CloudServer.cCloudServer(0, Path.Combine(msFolder, "cloud"));
            Start();
            var loPcl = Mvx.Resolve<Valrolin.mylife.Apps.Services.Common.iPCLFrameworkService>();
            loPcl.GetSettingValueByKey("service_host_address");
            ((Dictionary<string, string>)loPcl.GetType().GetField("moSettings", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loPcl))["service_host_address"] = moCloud.Url;
            await ((Valrolin.mylife.Apps.Services.Cloud.aBaseService)Mvx.Resolve<Valrolin.mylife.Apps.Services.Cloud.iCloudService>()).SwitchHostAddresses(moCloud.Url);
            await Mvx.Resolve<iUISettingsService>().SetGlobalSetting(cSettingKeys.GlobalSettings.String.CountrySelectorUrl, moCloud.Url);
            await Distributors();
            foreach (var lsId in new[] { "btnSetupNow", "chkConfirm", "btnConfirm" })
                Tap(lsId);
        }

        // the setup with a new cloud account (form, terms, privacy), up to the tutorial
        void CreateACloudAccountInTheSetup()
        {
            Tap("btnNewCloud");
            Type("txtFirstName", "Anna");
            Type("txtLastName", "Muster");
            Type("txtEmail", "anna@mylife.example");
            Item("spnCountry", 2);
            Type("txtPassword", "Secret123");
            Type("txtPasswordConfirm", "Secret123");
            foreach (var lsId in new[] { "btnCreateAccount", "chkAGB", "btnConfirm", "chkDataProcessing", "btnConfirm", "btnMessageConfirm", "btnConfirm",
                                         "settings_personal_data_birthday_edittext", "button1", "btnAvatar" })
                Tap(lsId);
            Item("lstAvatars", 1);
            Tap("btnConfirm");
            Item("spnGender", 1);
            Tap("btnConfirm");
            Item("spnTherapyType", 2);
            Tap("btnConfirm");
            Tap("swUseBolusCalculator");
            Tap("btnMessageConfirm");
            Item("spnInsulinDuration", 5);
            Item("spnMinBG", 5);
            foreach (var lsTarget in new[] { "btnTargetBG", "btnCorrectionFactor", "btnICRatio" })
                Slot(lsTarget, 5);
            Tap("btnConfirm");
            Tap("btnMessageConfirm");
        }

        // a cloud account made in the setup gets the setup's patient at the wizard's end
        [Fact]
        public async Task TheSetupCreatesACloudAccountWithItsPatient()
        {
            await StartWithTheCloud();
            CreateACloudAccountInTheSetup();
            Assert.Equal("cTutorialView", Screen);
            Assert.NotNull(await Mvx.Resolve<Valrolin.mylife.Apps.Services.Cloud.iCloudService>().GetOnlinePatientId("anna@mylife.example", "Secret123"));
        }

        // a login in the setup of a second, fresh phone takes the cloud patient's personal data
        [Fact]
        public async Task TheSetupLogsInToACloudAccount()
        {
            await StartWithTheCloud();
            CreateACloudAccountInTheSetup();
            await LogInOnASecondPhone("Secret123");
            Tap("btnConfirm");
            Assert.Equal("cSettingsPersonalDataView", Screen);
            Assert.Contains("Muster", Texts);
            Assert.Equal(2, ((Spinner)Find("spnCountry")).SelectedItemPosition); // DE, the account's country
        }

        // ---- cloud jobs

        // a second, fresh phone: the setup's login to the cloud account
        async Task LogInOnASecondPhone(string psPassword)
        {
            Stop();
            Environment.SetEnvironmentVariable("ANDROID_HOST_DATA", Path.Combine(msFolder, "phone2"));
            await StartWithTheCloud();
            Tap("btnLoginCloud");
            Type("txtEmail", "anna@mylife.example");
            Type("txtPassword", psPassword);
            Tap("btnConfirm");
        }

        // an account from before 2018: the setup's login goes through the GDPR screen, whose terms and privacy confirmed go to the cloud
        [Fact]
        public async Task ALoginWithoutThe2018TermsGoesThroughTheGdprScreen()
        {
            await StartWithTheCloud();
            var loCloud = Mvx.Resolve<Valrolin.mylife.Apps.Services.Cloud.iCloudService>();
            await loCloud.CreateAccount("anna@mylife.example", "Secret123", "DE", "Anna", "Muster", "de-DE");
            await LogInOnASecondPhone("Secret123");
            Assert.Equal("cNewGdprView", Screen);
            foreach (var lsId in new[] { "btnContinue", "chkAGB", "btnConfirm", "chkDataProcessing", "btnConfirm" })
                Tap(lsId);
            Assert.True(await loCloud.HasAcceptedTerms2018(new[] { "anna@mylife.example" }));
        }

        // after the setup the account's password is not kept: the Last values' cloud button logs in, which syncs
        async Task StartLoggedInToANewCloudAccount()
        {
            await StartWithTheCloud();
            CreateACloudAccountInTheSetup();
            Item("view_pager", 11);
            foreach (var lsId in new[] { "btnContinue", "btnSync", "btnSignin" })
                Tap(lsId);
            Type("txtPassword", "Secret123");
            Tap("btnConfirm");
        }

        // the Last values' sync sends an entry, the login on a second phone takes it
        [Fact]
        public async Task AnEntryMadeOnOnePhoneArrivesOnTheSecond()
        {
            await StartLoggedInToANewCloudAccount();
            Tap("btnDataEntry");
            Type("txtCarbohydrates", "45");
            Tap("btnConfirm");
            Tap("btnSync");
            await LogInOnASecondPhone("Secret123");
            Guid loPatientId = (await Mvx.Resolve<iUIAppProfileService>().GetAppProfilesAndPatients(false)).Single().PatientId;
            Assert.Equal(45m, (await Mvx.Resolve<iUIEventService>().GetLastEventValues(loPatientId)).CarboHydratesInG);
        }

        // the personal data change the account's password; the old one is refused, the new one logs in
        [Fact]
        public async Task AChangedPasswordLogsIn()
        {
            await StartLoggedInToANewCloudAccount();
            Menu("nav_settings");
            Tap("btnPersonalData");
            Tap("btnChangePassword");
            Type("txtPassword", "Secret123");
            Type("txtNewPassword", "Secret456");
            Type("txtPasswordConfirm", "Secret456");
            Tap("btnChangePassword");
            Tap("btnMessageConfirm");
            await LogInOnASecondPhone("Secret123");
            Tap("btnMessageConfirm");
            Type("txtPassword", "Secret456");
            Tap("btnConfirm");
            Assert.Equal("cSettingsGeneralView", Screen);
        }

        // 31 days after the first launch the main screen asks to rate the app; its Close stores when it asked
        [Fact]
        public async Task TheMainScreenAsksToRateTheAppAfterAMonth()
        {
            await StartAtTheMainScreen();
            var loSettings = Mvx.Resolve<iUISettingsService>();
            await loSettings.SetGlobalSetting(cSettingKeys.GlobalSettings.Decimal.TimeOfAbsoluteFirstLaunch, DateTime.Now.AddDays(-31).Ticks);
            Stop();
            Start();
            Assert.Contains(Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_RateReminderPrompt, Texts);
            Tap("Popup_cRateAppDialog_Negative");
            Assert.Equal("cMainView", Screen);
            Assert.InRange(await loSettings.GetGlobalSetting(cSettingKeys.GlobalSettings.Decimal.TimeoOfLastPrompt, 0), DateTime.Now.AddMinutes(-1).Ticks, DateTime.Now.Ticks);
        }

        // ---- main-screen navigation

        // the main screen's pages share one content area: back from a menu page, and the menu's Last Value, come back to the Last values
        [Fact]
        public async Task BackAndTheMenuComeBackToTheLastValues()
        {
            await StartAtTheMainScreen();
            Menu("nav_about");
            Back();
            Assert.True(Shown(Find("txtLastBG")));
            Menu("nav_settings");
            Menu("nav_home");
            Assert.True(Shown(Find("txtLastBG")));
            Assert.Throws<ArgumentException>(() => Find("btnGeneralSettings"));
        }

        // ---- PDF export

        // a report over yesterday, with BG and bolus values entered at three times of it, is written with its summary and its day page to the device's downloads
        [Fact]
        public async Task ThePDFReportIsExported()
        {
            Guid[] laIds = await StartWithProfile();
            // the birth date, which the setup's personal data take and the report's patient reads
            await Mvx.Resolve<iUIPatientService>().UpdatePersonalSettings(laIds[1], "Anna", "Muster", null, new DateTime(1980, 5, 1), eGender.Female);
            DateTime ldDay = DateTime.Today.AddDays(-1);
            foreach (int liHour in new[] { 8, 12, 18 })
            {
                Tap("btnDataEntry");
                Tap("btnDateTime");
                Do(() => { ((DatePicker)Find("datePicker")).UpdateDate(ldDay.Year, ldDay.Month - 1, ldDay.Day); ((TimePicker)Find("timePicker")).Hour = liHour; });
                Tap("button1");
                Type("txtBloodGlucose", liHour / 2 + ".5");
                Type("txtBolus", "2");
                Tap("btnConfirm");
            }
            Menu("nav_pdf");
            Item("spnTimeFrame", 1);
            Tap("btn_export");
            Assert.Equal("cPDFReportDetailView", Screen);
            string lsPdf = File.ReadAllText(Directory.GetFiles(Path.Combine(msFolder, "sdcard", "Download"), "*.pdf").Single());
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(lsPdf, @"/Type\s*/Page\b").Count);
        }

        // ---- pump

        // the stand-in pump's data file (as stubs/Android/Android/Bluetooth/garvodor-pump.txt), read at the next scan or connection:
        // firmware, address, program A (1/100 U/h), entries
        void Pump(string psMaster, int piAddress, int piRate, params string[] paEntries)
        {
            Environment.SetEnvironmentVariable("GARVODOR_PUMP_FILE", Path.Combine(msFolder, "garvodor-pump.txt"));
            File.WriteAllLines(Path.Combine(msFolder, "garvodor-pump.txt"), new[] { "master " + psMaster, "supervisor " + psMaster, "address EC:2A:F0:00:30:" + piAddress, "setting 1 3", "setting 14-37 " + piRate }.Concat(paEntries));
        }

        // the pump's Bluetooth work (the 10 s scan, connections, readouts) and the 2 s after its dialog closes wait on other threads,
        // which Idle does not count as work (nor the 1.5's background readout, every second): the screen tells when it has ended
        void Until(Func<bool> pbDone)
        {
            for (int i = 0; i < 90 && !pbDone(); i++)
                Idle();
            Assert.True(pbDone(), Screen + ": " + string.Join("|", Texts));
        }

        // the device screens add the stand-in pump: the scan offers it, chosen it is paired and becomes the active pump
        void AddPump()
        {
            Menu("nav_settings");
            Tap("btnDevicesManagement");
            Tap("btnAddGarvodor");
            Until(() => Screen == "AlertDialog" && Texts.Contains("Add Garvodor"));
            Tap("btnSync");
            Until(() => Screen == "cSettingsDeviceManagementView");
            Back();
            Menu("nav_home");
        }

        // the main screen's profile (profile id, patient id) on a pump (CSII), for which the device screens offer the GarvoDor
        async Task<Guid[]> StartWithAPumpTherapy()
        {
            Guid[] laIds = await StartWithProfile();
            var loTherapy = await Mvx.Resolve<iUIPatientService>().GetTherapySettings(laIds[1]);
            loTherapy.DiabetesTherapyType = eDiabetesTherapyType.CSII;
            await Mvx.Resolve<iUIPatientService>().SetTherapySettings(loTherapy);
            return laIds;
        }

        // a 1.0 added and read by hand twice (the second readout adds only its new bolus), a 1.5 added and read in the background,
        // each shown in the Last values (last bolus, current basal rate); then the 1.0 is made the active pump again and the 1.5 deleted
        [Fact]
        public async Task PumpsAreAddedReadAndManaged()
        {
            Guid[] laIds = await StartWithAPumpTherapy();
            string[] laEntries = { "clock now 0.1", "event 30 14 10", "event 8 2 420", "event 2 2 150", "alarm 12 105 0" };
            Pump("01.00.12", 39, 55, laEntries);
            AddPump();
            Tap("btnImportGarvodor");
            Until(() => Texts.Contains("1.5 IU units") && Texts.Contains("0.55"));
            var loEvents = new cEventRepository(Mvx.Resolve<iStorageService>());
            Assert.InRange((await new cDeviceUploadRepository(Mvx.Resolve<iStorageService>()).GetAll()).Single().TimeDeltaInSeconds, -420, -300); // the pump's clock 6 minutes ahead
            Assert.Equal(new[] { cManufacturerEventTypeId.BOLUS, cManufacturerEventTypeId.DELIVERY_STARTED, cManufacturerEventTypeId.ALARM, cManufacturerEventTypeId.BASAL_RATE }, (await loEvents.GetByPatientId(laIds[1])).Select(e => e.EventTypeId).Distinct().OrderBy(i => i));
            Pump("01.00.12", 39, 55, laEntries.Append("event 1 2 100").ToArray());
            Tap("btnImportGarvodor");
            Until(() => Texts.Contains("1 IU units"));
            Assert.Equal(3, (await loEvents.GetByPatientId(laIds[1])).Count(e => e.EventTypeId == cManufacturerEventTypeId.BOLUS));

            Pump("61.01.07", 40, 80, "event 30 150 10", "event 0.5 2 250");
            AddPump();
            Until(() => Texts.Contains("2.5 IU units") && Texts.Contains("0.80"));
            Assert.Contains(await loEvents.GetByPatientId(laIds[1]), e => e.EventTypeId == cManufacturerEventTypeId.DELIVERY_STARTED && e.Value == "150");

            Menu("nav_settings");
            Tap("btnDevicesManagement");
            Item("lstDevices", 0);
            Tap("btnMakeActive");
            Item("lstDevices", 1);
            Tap("btnDeleteDevice");
            Tap("square_button_warning_subheader_yes_no_deletedevice_deletebutton");
            Assert.Equal(new[] { ("10012345", true) }, (await Mvx.Resolve<iUIPatientService>().GetDevices(laIds[1])).Select(d => (d.SerialNumber, d.Active)));
        }

        // a readout by hand is refused for a master firmware neither 1.0 nor 1.5, and asks about a pump clock hours off the phone's:
        // declined, nothing is stored
        [Fact]
        public async Task PumpReadoutsAreRefused()
        {
            Guid[] laIds = await StartWithAPumpTherapy();
            Pump("01.00.12", 39, 55, "event 8 2 420");
            AddPump();
            Pump("03.00.00", 39, 55, "event 8 2 420");
            Tap("btnImportGarvodor");
            Until(() => Texts.Contains(Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_GarvodorImportNotCompleted));
            Tap("btnMessageConfirm");
            await Task.Delay(3000); // the readout ends 2 s after its dialog closes: a tap before is not taken
            Pump("01.00.12", 39, 55, "clock now 3", "event 8 2 420");
            Tap("btnImportGarvodor");
            Until(() => Texts.Contains(Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.Msg_GarvodorTimeWarning));
            Tap("btnMessageCancel");
            Until(() => Texts.Contains(Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_GarvodorImportNotCompleted));
            Assert.Empty(await new cEventRepository(Mvx.Resolve<iStorageService>()).GetByPatientId(laIds[1]));
        }
    }
}

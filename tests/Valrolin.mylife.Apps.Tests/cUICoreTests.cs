/*
 * Runs the app's MvvmCross start the way a device would. It uses cTestPlatform for paths and
 * device data, a 12-hour formatter, throwing proxies for services the start must not touch, and a
 * presenter that records every navigation request. Start initializes a new setup, lets a callback
 * seed settings or profiles, starts the app, loads the splash view model and waits for the splash
 * to navigate. The tests then check where it went and query statistics services resolved from the
 * same container. The remaining tests exercise the timeslot rules and value converters directly,
 * with the static Mvx container and process-wide cultures as the shared state.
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
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using MvvmCross.Plugins.File;
using Valrolin.mylife.Apps.Common.Entities;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.Services.DeviceImport;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.Services;
using Valrolin.mylife.Apps.UI.Core.ViewModels;
using Valrolin.mylife.Apps.UI.Converters;
using Valrolin.mylife.Apps.UI.Core;
using Valrolin.mylife.Apps.UI.Core.Converters;
using Valrolin.mylife.Apps.UI.Core.Models;
using Xunit;
using static Valrolin.mylife.Apps.UI.Core.ITimeslotValidatableExtensions;

namespace Valrolin.mylife.Apps.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another, which keeps two tests from using
    /// the static Mvx container at once.
    /// </summary>
    [Collection("Mvx")]
    public class cUICoreTests : IDisposable
    {
        // the splash sets the culture of the profile's settings for the whole process, as on the device
        public void Dispose()
        {
            // Clearing both defaults after each test keeps one profile's culture from leaking into
            // the next test.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = null;
        }

        // the platform's formatting (001_UI cDroidFormattingService), as a device with a 12 hour clock gives it
        class cFormattingService : iFormattingService
        {
            public string ConvertToDeviceShortDateFormat(DateTime poDateTime) => poDateTime.ToString("d", CultureInfo.InvariantCulture);
            /// <summary>
            /// The invariant 12-hour pattern plus a trailing word gives times such as 7:30 PM Uhr,
            /// which the time converter test below depends on.
            /// </summary>
            public string ConvertToDeviceTimeFormat(DateTime poDateTime) => poDateTime.ToString("h:mm tt", CultureInfo.InvariantCulture) + " Uhr";
            /// <summary>
            /// Date and time are joined with two blanks.
            /// </summary>
            public string ConvertToDeviceDateTimeFormat(DateTime poDateTime) => ConvertToDeviceShortDateFormat(poDateTime) + "  " + ConvertToDeviceTimeFormat(poDateTime);
            public string GetDecimalSeparator() => ".";
        }

        // the platform's setup (001_UI) as the device would run it: its services, and a presenter that records what is shown
        class cSetup : MvxSetup
        {
            /// <summary>
            /// Each setup brings its own platform and so its own folder, which gives every Start
            /// empty databases.
            /// </summary>
            public readonly cTestPlatform Platform = new cTestPlatform();
            public readonly cPresenter Presenter = new cPresenter();

            protected override IMvxViewPresenter CreateViewPresenter() => Presenter;
            protected override MvxApplication CreateApp() => new App();
            /// <summary>
            /// MvxSetup calls this during Initialize, so the app's services find these
            /// implementations when they resolve them.
            /// </summary>
            protected override void InitializePlatformServices()
            {
                Mvx.RegisterSingleton<iPathService>(Platform);
                Mvx.RegisterSingleton<iFileService>(Platform);
                Mvx.RegisterSingleton<iPCLFrameworkService>(Platform);
                Mvx.RegisterSingleton<iDeviceInformationService>(Platform);
                Mvx.RegisterSingleton<IMvxFileStore>(new MvxFileStore(Platform.Folder));
                Mvx.RegisterSingleton<iFormattingService>(new cFormattingService());
                // Any call into these three services throws, so a test fails if the start path
                // opens dialogs, reads UI resources or imports.
                Mvx.RegisterSingleton(cNoPlatform.Of<iUIDialogService>());
                Mvx.RegisterSingleton(cNoPlatform.Of<iUIResourceService>());
                Mvx.RegisterSingleton(cNoPlatform.Of<iGarvodorImportService>());
            }
        }

        // a platform service the start never calls
        public class cNoPlatform : DispatchProxy
        {
            public static T Of<T>() where T : class => Create<T, cNoPlatform>();
            /// <summary>
            /// DispatchProxy routes every interface call here, and the method name in the exception
            /// shows which call was reached.
            /// </summary>
            protected override object Invoke(MethodInfo poMethod, object[] paArgs) => throw new InvalidOperationException(poMethod.Name + " was called");
        }

        public class cPresenter : IMvxViewPresenter
        {
            public readonly List<MvxViewModelRequest> Requests = new List<MvxViewModelRequest>();
            /// <summary>
            /// Locked because the splash may navigate from another thread while Start polls the
            /// count.
            /// </summary>
            public void Show(MvxViewModelRequest request) { lock (Requests) Requests.Add(request); }
            public void Close(IMvxViewModel viewModel) { }
        }

        // starts the app as the platform does and lets the splash view load its view model; gives what the splash showed
        static async Task<MvxViewModelRequest> Start(Func<iUISettingsService, iUIAppProfileService, Task> poBefore = null)
        {
            cSetup loSetup = new cSetup();
            // Initialize registers the services and creates the app, and every Resolve below
            // depends on it.
            loSetup.Initialize();
            if (poBefore != null)
                await poBefore(Mvx.Resolve<iUISettingsService>(), Mvx.Resolve<iUIAppProfileService>());
            Mvx.Resolve<IMvxAppStart>().Start();
            // Starting shows the splash alone; Single fails if anything else was requested.
            Assert.Equal(typeof(cSplashViewModel), loSetup.Presenter.Requests.Single().ViewModelType);
            // Loading the splash's view model starts its routing, which asks the presenter for the
            // next view asynchronously.
            Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(loSetup.Presenter.Requests[0], null);
            // Polls up to 200 times at 50 ms, ten seconds in all, for the second request. If none
            // comes, the splash request itself is returned and the caller's type check fails.
            for (int liWait = 0; liWait < 200 && loSetup.Presenter.Requests.Count < 2; liWait++)
                await Task.Delay(50);
            return loSetup.Presenter.Requests.Last();
        }

        static async Task CreateProfile(iUISettingsService poSettings, iUIAppProfileService poProfiles)
        {
            // The first id is the profile's and the second the patient's, as the calls below pass
            // them.
            Guid[] laIds = await poProfiles.CreateAppProfileAndPatient();
            await poProfiles.SetSetupWizardCompleted(laIds[0], laIds[1]);
            // With this stored, the start goes past the setup welcome, as the tutorial case below
            // shows.
            await poSettings.SetGlobalSetting(cSettingKeys.GlobalSettings.String.LastProfileId, laIds[0].ToString());
        }

        [Fact]
        public async Task TheSplashRoutesTheStart()
        {
            // With no profile, the start goes to the setup welcome. The blocked flag alone sends
            // it to the blocked view. A finished setup without the tutorial goes to the tutorial.
            Assert.Equal(typeof(cSetupWelcomeViewModel), (await Start()).ViewModelType);
            Assert.Equal(typeof(cAppIsBlockedViewModel), (await Start(async (loSettings, loProfiles) => await loSettings.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.AppIsBlocked, true))).ViewModelType);
            Assert.Equal(typeof(cTutorialViewModel), (await Start(CreateProfile)).ViewModelType);

            MvxViewModelRequest loRequest = await Start(async (loSettings, loProfiles) =>
            {
                await CreateProfile(loSettings, loProfiles);
                await loSettings.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.TutorialDisplayed, true);
                await loSettings.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.FirstLaunch, true);
            });
            // With the tutorial seen and the first launch flag set, the last value view is shown
            // as the root.
            Assert.Equal((typeof(cLastValueViewModel), "true"), (loRequest.ViewModelType, loRequest.PresentationValues["root"]));
        }

        [Fact]
        public async Task StatisticsCountTheValuesEnteredInTheTimeFrame()
        {
            await Start(async (loSettings, loProfiles) =>
            {
                await CreateProfile(loSettings, loProfiles);
                await loSettings.SetGlobalSetting(cSettingKeys.GlobalSettings.Bool.TutorialDisplayed, true);
            });
            cSettings loSettings = await Mvx.Resolve<iUISettingsService>().GetFrequentlyUsedSettings();
            iUIEventService loEvents = Mvx.Resolve<iUIEventService>();
            DateTime ldtDay = DateTime.Today.AddDays(-1);
            // a pen user's day, in mg/dL (the patient's default targets: hypo 70, target 70-180, hyper 180), shown in mmol/L (the default unit)
            await loEvents.EnterEventData(loSettings.LastSelectedPatient, ldtDay.AddHours(8), 60, 50, null, 4, null, "", new eMarker[0], false);
            await loEvents.EnterEventData(loSettings.LastSelectedPatient, ldtDay.AddHours(12), 120, 70, null, 6, null, "", new eMarker[0], false);
            await loEvents.EnterEventData(loSettings.LastSelectedPatient, ldtDay.AddHours(22), 250, null, 10, null, null, "", new eMarker[0], false);
            // This entry lies on the day before, outside the frame, so none of its values may
            // count.
            await loEvents.EnterEventData(loSettings.LastSelectedPatient, ldtDay.AddDays(-1).AddHours(12), 400, 90, null, 9, null, "", new eMarker[0], false);
            // The frame runs to the last second of the day.
            cTimeFrame loDay = new cTimeFrame("", ldtDay, ldtDay.AddDays(1).AddSeconds(-1));

            iBgStatisticService loBG = Mvx.Resolve<iBgStatisticService>();
            await loBG.CalculateStatistics(loSettings, loDay);
            // 60 is below, 120 within and 250 above the 70 to 180 target, so each of the three
            // readings is a third, shown as 33.
            Assert.Equal((3m, 33m, 33m, 33m), (loBG.TotalReading, loBG.BelowPercent, loBG.WithinPercent, loBG.AbovePercent));
            // The average (60 + 120 + 250) / 3 = 143.3 mg/dL is shown as 8.0 mmol/L. 6.7 matches
            // 120 mg/dL, the middle reading, and the two 1s match one reading below 70 and one
            // above 180.
            Assert.Equal(new[] { "3", "8.0", "6.7", "1", "1" }, new[] { 0, 2, 3, 5, 6 }.Select(liRow => loBG.BGStatistic[liRow].Value));

            iInsulinStatisticService loInsulin = Mvx.Resolve<iInsulinStatisticService>();
            await loInsulin.CalculateStatistics(loSettings, loDay);
            // Bolus 4 + 6 = 10 units and basal 10 units make 20, half from each.
            Assert.Equal((20m, 50m, 50m), (loInsulin.TotalPercent, loInsulin.BolusPercent, loInsulin.BasalPercent));
            // 120.0 matches 50 + 70, the day's values in the fourth argument. The previous day's
            // 90 is left out.
            Assert.Equal("120.0", loInsulin.InsulinStatistic[3].Value);

            iDayStatisticService loStandardDay = Mvx.Resolve<iDayStatisticService>();
            await loStandardDay.CalculateStatistics(loSettings, loDay);
            // Values are converted for display: 60 mg/dL gives 3.3, and the maximum 250 gives 13.9
            // mmol/L, not the previous day's 400.
            Assert.Equal((ldtDay.AddHours(8), 3.3m), (loStandardDay.BelowTarget.Single().Date, loStandardDay.BelowTarget.Single().Value));
            Assert.Equal((ldtDay.AddHours(12), ldtDay.AddHours(22), 13.9m), (loStandardDay.WithinTarget.Single().Date, loStandardDay.AboveTarget.Single().Date, loStandardDay.GlucoseMaxValue));
        }

        /// <summary>
        /// A slot on today's date from piFromHour (plus piFromMinute) to piToHour. A to-hour of 0
        /// is the start of today, which the slot rules read as 24:00.
        /// </summary>
        static iTimeslotValidateable Slot(int piFromHour, int piToHour, decimal pdValue = 10, int piFromMinute = 0) =>
            new cICRatioTimeSlot(DateTime.Today.AddHours(piFromHour).AddMinutes(piFromMinute), DateTime.Today.AddHours(piToHour), pdValue, Guid.Empty);

        /// <summary>
        /// Writes a collection as from-to=value pairs in order, so one string comparison checks
        /// boundaries and values together.
        /// </summary>
        static string Day(IEnumerable<iTimeslotValidateable> paSlots) =>
            string.Join(" ", paSlots.Select(loSlot => loSlot.From.DisplayNameWithoutUnit + "-" + loSlot.To.DisplayNameWithoutUnit + "=" + loSlot.Value));

        [Fact]
        public void TimeSlotsAreValidOnHalfHoursUpToMidnightAndTellHowTheyOverlap()
        {
            // A slot from midnight to midnight covers the whole day and shows as 00:00 - 24:00
            // once the clock word is removed.
            Assert.True(Slot(0, 0).Valid);
            Assert.Equal("00:00 - 24:00", Slot(0, 0).GetFormattedTimeSpan().Replace(" " + Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_Clock, ""));
            // A quarter-past start is off the half-hour grid, and an end before the start is
            // refused.
            Assert.False(Slot(6, 12, piFromMinute: 15).Valid);
            Assert.False(Slot(12, 6).Valid);

            iTimeslotValidateable loSlot = Slot(6, 12);
            Assert.Equal(TimeSlotOverlapping.inside, loSlot.ComparedObjectIsOverlapping(Slot(8, 10)));
            Assert.Equal(TimeSlotOverlapping.equals, loSlot.ComparedObjectIsOverlapping(Slot(6, 12)));
            // A slot ending at midnight runs to 24:00, so 5 to 0 encloses 6 to 12.
            Assert.Equal(TimeSlotOverlapping.enclosing, loSlot.ComparedObjectIsOverlapping(Slot(5, 0)));
            Assert.Equal(TimeSlotOverlapping.start, loSlot.ComparedObjectIsOverlapping(Slot(10, 14)));
            Assert.Equal(TimeSlotOverlapping.end, loSlot.ComparedObjectIsOverlapping(Slot(4, 8)));
            // Slots that only touch at 12:00 do not overlap.
            Assert.Equal(TimeSlotOverlapping.none, loSlot.ComparedObjectIsOverlapping(Slot(12, 14)));
        }

        [Fact]
        public void TimeSlotsFillTheDaySplitAroundANewOneAndCloseTheGapOfARemovedOne()
        {
            cTimeslotService loService = new cTimeslotService();
            // Adding to an empty list fills the rest of the day around the new slot with the same
            // value.
            cResult loResult = loService.AddTimeSlotToCollection(new List<iTimeslotValidateable>(), Slot(6, 12));
            Assert.Equal("00:00-06:00=10 06:00-12:00=10 12:00-24:00=10", Day(loResult.Timeslots));

            iTimeslotValidateable loBreakfast = Slot(7, 9, 8);
            // The new 7 to 9 slot splits the 6 to 12 slot into three parts, keeping the old value
            // on both sides.
            loResult = loService.AddTimeSlotToCollection(loResult.Timeslots, loBreakfast);
            Assert.Equal("00:00-06:00=10 06:00-07:00=10 07:00-09:00=8 09:00-12:00=10 12:00-24:00=10", Day(loResult.Timeslots));

            // Removing it hands its hours back, and the two slots valued 10 join again into one 6
            // to 12 slot.
            loResult = loService.RemoveTimeSlot(loResult.Timeslots, loBreakfast);
            Assert.True(loResult.IsSuccessful);
            Assert.Equal("00:00-06:00=10 06:00-12:00=10 12:00-24:00=10", Day(loResult.Timeslots));

            // a half hour between two other values goes to the slot before it
            loResult = loService.AddTimeSlotToCollection(loResult.Timeslots, Slot(12, 18, 12));
            iTimeslotValidateable loSnack = Slot(11, 12, 8, 30);
            loResult = loService.AddTimeSlotToCollection(loResult.Timeslots, loSnack);
            Assert.Equal("00:00-06:00=10 06:00-11:30=10 11:30-12:00=8 12:00-18:00=12 18:00-24:00=10", Day(loResult.Timeslots));
            loResult = loService.RemoveTimeSlot(loResult.Timeslots, loSnack);
            Assert.Equal("00:00-06:00=10 06:00-12:00=10 12:00-18:00=12 18:00-24:00=10", Day(loResult.Timeslots));
            // The only slot, covering the whole day, cannot be removed.
            Assert.False(loService.RemoveTimeSlot(new List<iTimeslotValidateable> { Slot(0, 0) }, Slot(0, 0)).IsSuccessful);
        }

        [Fact]
        public void BloodGlucoseIsShownInTheProfilesUnitAndReadBackInMgPerDl()
        {
            cBGUnitValueConverter loConverter = new cBGUnitValueConverter();
            // In mmol/L, 99 mg/dL is shown as 5.5. In mg/dL the value is rounded to a whole
            // number, and without a unit there is no text at all.
            Assert.Equal("5.5", loConverter.Convert(99m, null, eBloodGlucoseUnit.BasedOnMolarity, CultureInfo.InvariantCulture));
            Assert.Equal("99", loConverter.Convert(99.4m, null, eBloodGlucoseUnit.BasedOnWeight, CultureInfo.InvariantCulture));
            Assert.Null(loConverter.Convert(99m, null, null, CultureInfo.InvariantCulture));
            // Reading back accepts a comma as the decimal separator and multiplies by MMOLL_FACTOR
            // to return mg/dL; blank text gives null.
            Assert.Equal(5.5m * cBGUnitValueConverter.MMOLL_FACTOR, loConverter.ConvertBack("5,5", null, eBloodGlucoseUnit.BasedOnMolarity, null));
            Assert.Equal(120m, loConverter.ConvertBack("120", null, eBloodGlucoseUnit.BasedOnWeight, null));
            Assert.Null(loConverter.ConvertBack(" ", null, eBloodGlucoseUnit.BasedOnWeight, null));
            // The value and the unit text are joined by one blank.
            Assert.Equal("110 " + cBGValueAndUnitToStringConverter.GetUnit(eBloodGlucoseUnit.BasedOnWeight),
                new cBGValueAndUnitToStringConverter().Convert(110m, null, eBloodGlucoseUnit.BasedOnWeight, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void DecimalAndDateStringsFollowTheirRules()
        {
            // A missing value shows as three dashes, and text that is not a number reads back as
            // null.
            Assert.Equal("---", new cNullableDecimalToHintConverter().Convert(null, null, null, null));
            Assert.Null(new cNullableDecimalToStringConverter().ConvertBack("abc", null, null, null));
            // The nutrition converter needs a unit as its parameter; without one it gives null.
            Assert.Null(new cNutritionUnitValueConverter().ConvertBack("12", null, null, null));
            Assert.Equal(12m, new cNutritionUnitValueConverter().ConvertBack("12", null, eNutritionUnit.Carbohydrates, null));

            // A fresh container holding only the formatter, which the date converters resolve from
            // Mvx.
            MvxSimpleIoCContainer.Initialize();
            Mvx.RegisterSingleton<iFormattingService>(new cFormattingService());
            DateTime ldtMeal = new DateTime(2024, 3, 1, 19, 30, 0);
            // the time is cut two letters after its last blank, the end of a slot is its start plus the minutes
            Assert.Equal("7:30 PM Uh", new cDateTimeToTimeConverter().Convert(ldtMeal, null, null, null));
            // 19:30 plus 30 minutes is 8:00 PM, prefixed with a dash separator. With no minutes
            // parameter the result is an empty string.
            Assert.Equal(" - 8:00 PM Uh", new cAddMinutesToDateTimeConverter().Convert(ldtMeal, null, 30, null));
            Assert.Equal("", new cAddMinutesToDateTimeConverter().Convert(ldtMeal, null, null, null));
            Assert.Null(new cDateTimeToDateConverter().Convert(null, null, null, null));
        }
    }
}

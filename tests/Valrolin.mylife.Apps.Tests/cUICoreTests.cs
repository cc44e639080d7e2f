using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.UI.Converters;
using Valrolin.mylife.Apps.UI.Core;
using Valrolin.mylife.Apps.UI.Core.Converters;
using Valrolin.mylife.Apps.UI.Core.Models;
using Xunit;
using static Valrolin.mylife.Apps.UI.Core.ITimeslotValidatableExtensions;

namespace Valrolin.mylife.Apps.Tests
{
    [Collection("Mvx")]
    public class cUICoreTests
    {
        // the platform's formatting (001_UI cDroidFormattingService), as a device with a 12 hour clock gives it
        class cFormattingService : iFormattingService
        {
            public string ConvertToDeviceShortDateFormat(DateTime poDateTime) => poDateTime.ToString("d", CultureInfo.InvariantCulture);
            public string ConvertToDeviceTimeFormat(DateTime poDateTime) => poDateTime.ToString("h:mm tt", CultureInfo.InvariantCulture) + " Uhr";
            public string ConvertToDeviceDateTimeFormat(DateTime poDateTime) => ConvertToDeviceShortDateFormat(poDateTime) + "  " + ConvertToDeviceTimeFormat(poDateTime);
            public string GetDecimalSeparator() => ",";
        }

        static iTimeslotValidateable Slot(int piFromHour, int piToHour, decimal pdValue = 10, int piFromMinute = 0) =>
            new cICRatioTimeSlot(DateTime.Today.AddHours(piFromHour).AddMinutes(piFromMinute), DateTime.Today.AddHours(piToHour), pdValue, Guid.Empty);

        static string Day(IEnumerable<iTimeslotValidateable> paSlots) =>
            string.Join(" ", paSlots.Select(loSlot => loSlot.From.DisplayNameWithoutUnit + "-" + loSlot.To.DisplayNameWithoutUnit + "=" + loSlot.Value));

        [Fact]
        public void TimeSlotsAreValidOnHalfHoursUpToMidnightAndTellHowTheyOverlap()
        {
            Assert.True(Slot(0, 0).Valid);
            Assert.Equal("00:00 - 24:00", Slot(0, 0).GetFormattedTimeSpan().Replace(" " + Valrolin.mylife.Apps.Resources.AppLanguage.MylifeTranslation.UI_Clock, ""));
            Assert.False(Slot(6, 12, piFromMinute: 15).Valid);
            Assert.False(Slot(12, 6).Valid);

            iTimeslotValidateable loSlot = Slot(6, 12);
            Assert.Equal(TimeSlotOverlapping.inside, loSlot.ComparedObjectIsOverlapping(Slot(8, 10)));
            Assert.Equal(TimeSlotOverlapping.equals, loSlot.ComparedObjectIsOverlapping(Slot(6, 12)));
            Assert.Equal(TimeSlotOverlapping.enclosing, loSlot.ComparedObjectIsOverlapping(Slot(5, 0)));
            Assert.Equal(TimeSlotOverlapping.start, loSlot.ComparedObjectIsOverlapping(Slot(10, 14)));
            Assert.Equal(TimeSlotOverlapping.end, loSlot.ComparedObjectIsOverlapping(Slot(4, 8)));
            Assert.Equal(TimeSlotOverlapping.none, loSlot.ComparedObjectIsOverlapping(Slot(12, 14)));
        }

        [Fact]
        public void TimeSlotsFillTheDaySplitAroundANewOneAndCloseTheGapOfARemovedOne()
        {
            cTimeslotService loService = new cTimeslotService();
            cResult loResult = loService.AddTimeSlotToCollection(new List<iTimeslotValidateable>(), Slot(6, 12));
            Assert.Equal("00:00-06:00=10 06:00-12:00=10 12:00-24:00=10", Day(loResult.Timeslots));

            iTimeslotValidateable loBreakfast = Slot(7, 9, 8);
            loResult = loService.AddTimeSlotToCollection(loResult.Timeslots, loBreakfast);
            Assert.Equal("00:00-06:00=10 06:00-07:00=10 07:00-09:00=8 09:00-12:00=10 12:00-24:00=10", Day(loResult.Timeslots));

            loResult = loService.RemoveTimeSlot(loResult.Timeslots, loBreakfast);
            Assert.True(loResult.IsSuccessful);
            Assert.Equal("00:00-06:00=10 06:00-12:00=10 12:00-24:00=10", Day(loResult.Timeslots));
            Assert.False(loService.RemoveTimeSlot(new List<iTimeslotValidateable> { Slot(0, 0) }, Slot(0, 0)).IsSuccessful);
        }

        [Fact]
        public void BloodGlucoseIsShownInTheProfilesUnitAndReadBackInMgPerDl()
        {
            cBGUnitValueConverter loConverter = new cBGUnitValueConverter();
            Assert.Equal("5.5", loConverter.Convert(99m, null, eBloodGlucoseUnit.BasedOnMolarity, CultureInfo.InvariantCulture));
            Assert.Equal("99", loConverter.Convert(99.4m, null, eBloodGlucoseUnit.BasedOnWeight, CultureInfo.InvariantCulture));
            Assert.Null(loConverter.Convert(99m, null, null, CultureInfo.InvariantCulture));
            Assert.Equal(5.5m * cBGUnitValueConverter.MMOLL_FACTOR, loConverter.ConvertBack("5,5", null, eBloodGlucoseUnit.BasedOnMolarity, null));
            Assert.Equal(120m, loConverter.ConvertBack("120", null, eBloodGlucoseUnit.BasedOnWeight, null));
            Assert.Null(loConverter.ConvertBack(" ", null, eBloodGlucoseUnit.BasedOnWeight, null));
            Assert.Equal("110 " + cBGValueAndUnitToStringConverter.GetUnit(eBloodGlucoseUnit.BasedOnWeight),
                new cBGValueAndUnitToStringConverter().Convert(110m, null, eBloodGlucoseUnit.BasedOnWeight, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void DecimalAndDateStringsFollowTheirRules()
        {
            Assert.Equal("---", new cNullableDecimalToHintConverter().Convert(null, null, null, null));
            Assert.Null(new cNullableDecimalToStringConverter().ConvertBack("abc", null, null, null));
            Assert.Null(new cNutritionUnitValueConverter().ConvertBack("12", null, null, null));
            Assert.Equal(12m, new cNutritionUnitValueConverter().ConvertBack("12", null, eNutritionUnit.Carbohydrates, null));

            MvxSimpleIoCContainer.Initialize();
            Mvx.RegisterSingleton<iFormattingService>(new cFormattingService());
            DateTime ldtMeal = new DateTime(2024, 3, 1, 19, 30, 0);
            // the time is cut two letters after its last blank, the end of a slot is its start plus the minutes
            Assert.Equal("7:30 PM Uh", new cDateTimeToTimeConverter().Convert(ldtMeal, null, null, null));
            Assert.Equal(" - 8:00 PM Uh", new cAddMinutesToDateTimeConverter().Convert(ldtMeal, null, 30, null));
            Assert.Equal("", new cAddMinutesToDateTimeConverter().Convert(ldtMeal, null, null, null));
            Assert.Null(new cDateTimeToDateConverter().Convert(null, null, null, null));
        }
    }
}

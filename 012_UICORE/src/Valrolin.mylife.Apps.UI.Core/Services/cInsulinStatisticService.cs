/*
 * Computes insulin and carbohydrate statistics for a patient over a chosen time frame.
 * CalculateStatistics loads the frame's events through the event service and sums bolus, directly
 * logged basal and carbohydrate values. It also collects basal rate changes per calendar day,
 * which GetDailyBasalRates turns into units by multiplying each rate by how long it lasted. The
 * results are kept in fields read through the properties: the basal and bolus shares of the total,
 * their sum, and four per-day averages formatted for display. InsulinStatistic is null until
 * CalculateStatistics has completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common.Converters;
using Valrolin.mylife.Apps.Services.Common.Entities.Event;
using Valrolin.mylife.Apps.UI.Core.Factories;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Core.Models;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.Services.UIService.Entities;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public class cInsulinStatisticService: iInsulinStatisticService
    {
        private iUIPatientService moPatientService;
        private iUIEventService moEventService;
        /// <summary>
        /// Four display rows for total, basal, bolus and carbs per day; replaced on every
        /// CalculateStatistics call.
        /// </summary>
        private List<cStatisticModel> insulinStatistic;
        /// <summary>
        /// Holds the sum of basal and bolus units over the frame, despite its name, and is the
        /// divisor for the two percentages.
        /// </summary>
        private decimal totalPercent;
        private decimal bolusPercent;
        /// <summary>
        /// Basal share of the total, rounded to a whole percent; readable both as this public field
        /// and through BasalPercent.
        /// </summary>
        public decimal basalPercent;

        /// <summary>
        /// Gets the insulin statistic.
        /// </summary>
        /// <value>The insulin statistic.</value>
        public List<cStatisticModel> InsulinStatistic
        {
            get { return insulinStatistic; }
        }

        /// <summary>
        /// Gets the total percent.
        /// </summary>
        /// <value>The total percent.</value>
        public decimal TotalPercent
        {
            get { return totalPercent; }
        }

        /// <summary>
        /// Gets the bolus percent.
        /// </summary>
        /// <value>The bolus percent.</value>
        public decimal BolusPercent
        {
            get { return bolusPercent; }
        }

        /// <summary>
        /// Gets the basal percent.
        /// </summary>
        /// <value>The basal percent.</value>
        public decimal BasalPercent
        {
            get { return basalPercent; }
        }

        /// <summary>
        /// Calculates the statistics.
        /// </summary>
        /// <param name="Settings">The settings.</param>
        /// <param name="SelectedTimeFrame">The selected time frame.</param>
        /// <returns>Task.</returns>
        public async Task CalculateStatistics(cSettings Settings, cTimeFrame SelectedTimeFrame)
        {
            var viProfile = await moPatientService.GetProfileSettings(Settings.LastSelectedPatient);

            // The end bound is the last second of ToDate's day, so a ToDate at 10:00 still
            // includes events up to 23:59:59 that day.
            var vlstTotalUnits = await moEventService.GetEventsForInsulinStatistic(SelectedTimeFrame.FromDate.Date, SelectedTimeFrame.ToDate.Date.AddDays(1).AddSeconds(-1), Settings.LastSelectedPatient, cEventFactory.ToViewModel);
            if (vlstTotalUnits.Any())
            {   
                // Tracks the calendar day of the current group of basal rate entries; only its
                // date part is compared.
                DateTime voDate = SelectedTimeFrame.FromDate;
                decimal vlndBasalAmount = 0;
                decimal vlndBolusAmount = 0;
                decimal vlndCarbsAmount = 0;

                // Rate changes of the current day as time and rate pairs; a suspend or temporary
                // basal profile is entered as rate 0.
                List<KeyValuePair<DateTime, decimal>> currentBasalRates = new List<KeyValuePair<DateTime, decimal>>();

                foreach (var EventModel in vlstTotalUnits)
                {
                    // Each event is initialized before its date, type or value is read.
                    await EventModel.EnsureInitialized();

                    // On a new calendar day, the previous day's rate entries are converted to
                    // units before the current event starts the new group, so one calculation
                    // never mixes rates from two days.
                    if (voDate.Date != EventModel.DateTime.Date)
                    {
                        voDate = EventModel.DateTime.Date;
                        if (currentBasalRates.Any())
                        {
                            vlndBasalAmount = vlndBasalAmount + cInsulinStatisticService.GetDailyBasalRates(currentBasalRates);
                            currentBasalRates.Clear();
                        }
                    }

                    switch ((eEventType)EventModel.EventTypeId)
                    {
                        case eEventType.Suspend:
                            currentBasalRates.Add(new KeyValuePair<DateTime, decimal>(EventModel.DateTime, 0));
                            break;
                        case eEventType.BasalProfileTemp:
                            currentBasalRates.Add(new KeyValuePair<DateTime, decimal>(EventModel.DateTime, 0));
                            break;
                        case eEventType.InsulinBasal:
                            // Logged basal amounts are added as units directly, unlike BasalRate
                            // entries, which need a duration first.
                            vlndBasalAmount += cDecimalStringConverter.ToDecimal(EventModel.Value).Value;
                            break;
                        case eEventType.BasalRate:
                            currentBasalRates.Add(new KeyValuePair<DateTime, decimal>(EventModel.DateTime, cDecimalStringConverter.ToDecimal(EventModel.Value).Value));
                            break;
                        case eEventType.BolusFast:
                            vlndBolusAmount += cDecimalStringConverter.ToDecimal(EventModel.Value).Value;
                            break;
                        case eEventType.BolusExtended:
                            vlndBolusAmount += cDecimalStringConverter.ToDecimal(EventModel.Value).Value;
                            break;
                        case eEventType.BolusCombiExtended:
                            vlndBolusAmount += cDecimalStringConverter.ToDecimal(EventModel.Value).Value;
                            break;
                        case eEventType.CarbohydrateMeal:
                            vlndCarbsAmount += cDecimalStringConverter.ToDecimal(EventModel.Value).Value;
                            break;

                   }
                }

                // Converts the last day's rate entries, which no later date change would flush.
                if (currentBasalRates.Any())
                {
                    vlndBasalAmount = vlndBasalAmount + cInsulinStatisticService.GetDailyBasalRates(currentBasalRates);
                    currentBasalRates.Clear();
                }

                this.totalPercent = vlndBasalAmount + vlndBolusAmount;

                // Skipped when no insulin was recorded, which avoids dividing by zero; for
                // example, 12 basal and 18 bolus units give 40 and 60 percent.
                if (this.totalPercent > 0)
                {
                    this.bolusPercent = Math.Round(vlndBolusAmount/this.totalPercent * 100);
                    this.basalPercent = Math.Round(vlndBasalAmount/this.totalPercent * 100);
                }

                this.insulinStatistic = new List<cStatisticModel>();
                // The day count is the exact span between the frame's two times, not the whole-day
                // range used for the query; a 7-day span with 280 total units shows 40.0 per day.
                decimal voTotalDays = (decimal)(SelectedTimeFrame.ToDate - SelectedTimeFrame.FromDate).TotalDays;
                decimal vlndPerDay = this.totalPercent/voTotalDays;
                // N1 formats with one decimal place using the current culture.
                this.InsulinStatistic.Add(new cStatisticModel(MylifeTranslation.UI_InsulinPerDayTotalAmount, vlndPerDay.ToString("N1"), "TotalInsulinPerDay"));
                vlndPerDay = vlndBasalAmount/voTotalDays;
                this.InsulinStatistic.Add(new cStatisticModel(MylifeTranslation.UI_BasalPerDayTotalAmount, vlndPerDay.ToString("N1"), "TotalBasalPerDay"));
                vlndPerDay = vlndBolusAmount/voTotalDays;
                this.InsulinStatistic.Add(new cStatisticModel(MylifeTranslation.UI_BolusPerDayTotalAmount, vlndPerDay.ToString("N1"), "TotalBolusPerDay"));
                vlndPerDay = vlndCarbsAmount / voTotalDays;
                this.InsulinStatistic.Add(new cStatisticModel(MylifeTranslation.UI_CarbsPerDayTotalAmount, vlndPerDay.ToString("N1"), "TotalCarbsPerDay"));
            }
            else
            {
                // With no events, all values reset and each row shows 0, so the display keeps the
                // same four entries.
                this.totalPercent = 0;
                this.bolusPercent = 0;
                this.basalPercent = 0;
                this.insulinStatistic = new List<cStatisticModel>()
                {
                    new cStatisticModel(MylifeTranslation.UI_InsulinPerDayTotalAmount, "0", "TotalInsulinPerDay"),
                    new cStatisticModel(MylifeTranslation.UI_BasalPerDayTotalAmount, "0", "TotalBasalPerDay"),
                    new cStatisticModel(MylifeTranslation.UI_BolusPerDayTotalAmount, "0", "TotalBolusPerDay"),
                    new cStatisticModel(MylifeTranslation.UI_CarbsPerDayTotalAmount, "0", "TotalCarbsPerDay")
                };
            }
        }

        /// <summary>
        /// Gets the daily basal rates.
        /// </summary>
        /// <param name="loCurrentBasalRates">The current basal rates.</param>
        /// <returns>System.Decimal.</returns>
        private static decimal GetDailyBasalRates(List<KeyValuePair<DateTime, decimal>> loCurrentBasalRates)
        {
            // The first entry is treated as running until midnight, and each following one as
            // running until the time of the entry before it, so durations are positive only when
            // entries come newest first. For example, 1.0 U/h at 18:00 followed by 0.5 U/h at
            // 06:00 gives 1.0 × 6 + 0.5 × 12 = 12 units.
            decimal vlndRate = 0;

            decimal vlndMinuteOld = 0;
            decimal vlndBasalAmount = 0;
            // A value of -1 means no entry has been seen yet; it is then set to the first rate and
            // afterwards only serves as that flag.
            decimal vlndRateOld = -1;

            foreach (var poPair in loCurrentBasalRates)
            {
                // Seconds are dropped, so durations are counted in whole minutes.
                DateTime voTimeOfDay = new DateTime(poPair.Key.Year, poPair.Key.Month, poPair.Key.Day, poPair.Key.Hour, poPair.Key.Minute, 0);
                decimal vlndMinute = Convert.ToDecimal(voTimeOfDay.TimeOfDay.TotalMinutes);

                if (vlndRateOld >= 0)
                {
                    // The duration in hours is the previous entry's minute minus this one's,
                    // divided by 60; it goes negative if this entry is later in the day.
                    vlndRate = poPair.Value * ((vlndMinuteOld - vlndMinute) / 60);
                    vlndMinuteOld = vlndMinute;
                    vlndBasalAmount = vlndBasalAmount + vlndRate;
                }
                else
                {
                    vlndMinuteOld = vlndMinute;
                    vlndRateOld = poPair.Value;
                    // 1440 is the number of minutes in a day, so the first entry lasts from its
                    // minute until midnight.
                    vlndRate = vlndRateOld * ((1440 - vlndMinuteOld) / 60);
                    vlndBasalAmount = vlndBasalAmount + vlndRate;
                }
            }

            // A negative sum, which out-of-order entries can produce, is reported as 0.
            if (vlndBasalAmount > 0)
            {
                return vlndBasalAmount;
            }

            return 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="cInsulinStatisticService" /> class.
        /// </summary>
        /// <param name="poEventService">The event service.</param>
        /// <param name="poPatientService">The patient service.</param>
        public cInsulinStatisticService(iUIEventService poEventService, iUIPatientService poPatientService)
        {
            // Both services are stored as passed and are used by CalculateStatistics.
            moEventService = poEventService;
            moPatientService = poPatientService;
        }
    }
}

/*
 * Computes blood-glucose statistics for one patient over a chosen time frame and exposes them as a
 * list of labelled rows plus above, within and below target percentages. CalculateStatistics is
 * the only entry point. It loads the readings and the patient's profile limits from the two
 * injected services, counts each non-null reading against the hypo, hyper and target limits, and
 * fills the public properties. The median and standard-deviation helpers work on the reading list
 * with nulls stripped. The settings passed to CalculateStatistics are kept so that
 * GetUnitForDisplay can label rows, so that call must come first.
 */
using Valrolin.mylife.Apps.Services.UIService.Entities;
using Valrolin.mylife.Apps.UI.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valrolin.mylife.Apps.Services.UIService;
using Valrolin.mylife.Apps.UI.Core.Model;
using Valrolin.mylife.Apps.UI.Converters;
using Valrolin.mylife.Apps.Resources.Constants;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.UI.Core.ViewModels;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public class cBgStatisticService : iBgStatisticService
    {
        /// <summary>
        /// Settings from the latest CalculateStatistics call. It stays null until then, and
        /// GetUnitForDisplay reads it.
        /// </summary>
        private cSettings moSettings;

        iUIPatientService moPatientService;
        iUIEventService moEventService;
        /// <summary>
        /// Rows for display, replaced by a new list on each CalculateStatistics call.
        /// </summary>
        List<cStatisticModel> moBGStatistic;
        
        /// <summary>
        /// Count of non-null readings in the last computation. It is a decimal so the percentage
        /// divisions stay in decimal arithmetic.
        /// </summary>
        private decimal totalReading;
        private decimal abovePercent;
        private decimal withinPercent;
        private decimal belowPercent;

        public List<cStatisticModel> BGStatistic
        {
            get
            {
                return moBGStatistic;
            }
        }

        public decimal TotalReading
        {
            get { return totalReading; }
        }

        public decimal AbovePercent
        {
            get { return abovePercent; }
        }

        public decimal WithinPercent
        {
            get { return withinPercent; }
        }

        public decimal BelowPercent
        {
            get { return belowPercent; }
        }

        /// <summary>
        /// Population standard deviation: the squared differences from the mean are summed, divided
        /// by the count rather than count minus one, and square-rooted through double. For 2, 4 and
        /// 6 the mean is 4 and the squares sum to 8, so 8/3 ≈ 2.67 and the result is ≈ 1.63. The
        /// list must hold no nulls and at least one value.
        /// </summary>
        static decimal CalculateStandardDeviation(List<decimal?> loEventWithoutNull)
        {
            var lnAverage = loEventWithoutNull.Average();
            decimal squaredValues = loEventWithoutNull.Select(val => (val - lnAverage) * (val - lnAverage)).Sum().Value;

            return Convert.ToDecimal(Math.Sqrt((double)squaredValues / loEventWithoutNull.Count));
        }

        /// <summary>
        /// Sorts the values and averages the element at the lower middle index with the one at the
        /// upper middle index. With 5 values middle is 2.0 and both indices are 2, so the single
        /// middle value comes back. With 4 values middle is 1.5 and indices 1 and 2 are averaged.
        /// The list must be non-empty.
        /// </summary>
        static decimal CalculateMedian(List<decimal?> loEventWithoutNull)
        {
            int count = 2;
            List<decimal?> numbers = loEventWithoutNull.OrderBy(x => x).ToList();

            double middle = (numbers.Count - 1) / 2.0;
            decimal? toReturn = (numbers[(int)middle] + numbers[(int)(middle + 0.5)]) / count;

            return toReturn.Value;
        }

        public async Task CalculateStatistics(cSettings Settings, cTimeFrame SelectedTimeFrame)
        {
            moSettings = Settings;
            moBGStatistic = new List<cStatisticModel>();

            // The end bound is the last second of ToDate's calendar day, so the query covers whole
            // days starting at FromDate's midnight.
            var loEventList = await moEventService.GetEventsForBGStatistic(SelectedTimeFrame.FromDate.Date, SelectedTimeFrame.ToDate.Date.AddDays(1).AddSeconds(-1), Settings.LastSelectedPatient);

            // This branch runs only when at least one reading is non-null, which gives the helpers
            // and divisions below a non-empty set.
            if(loEventList.Any(x => x != null))
            {
                int lnNumbersOfReading = loEventList.Count();
                int lnHypoCounter = 0;
                int lnHyperCounter = 0;
                int lnAboveTargetCounter = 0;
                int lnBelowTargetCounter = 0;
                int lnWithinTargetCounter = 0;

                decimal lnBGAverage = 0;

                var lnProfileSettings = await moPatientService.GetProfileSettings(Settings.LastSelectedPatient);

                // Nulls are stripped from this copy while the original is iterated. Each null met
                // in the loop removes one null from the copy, so afterwards it holds only values.
                List<decimal?> loEventWithoutNull = new List<decimal?>(loEventList);

                foreach (decimal? BGValue in loEventList)
                {
                    if (BGValue == null)
                    {
                        // Nulls are left out of the count used for every average and percentage.
                        lnNumbersOfReading -= 1;
                        loEventWithoutNull.Remove(BGValue);
                        continue;
                    }

                    // Hypo and hyper counts are independent of the target bands, so one reading
                    // can count in both.
                    if (BGValue < lnProfileSettings.GlucoseHypo)
                    {
                        lnHypoCounter += 1;
                    }

                    if (BGValue > lnProfileSettings.GlucoseHyper)
                    {
                        lnHyperCounter += 1;
                    }

                    // The three target bands are exclusive: above the upper limit, else below the
                    // lower limit, else within (bounds inclusive). The three counters therefore
                    // add up to the non-null count.
                    if (BGValue > lnProfileSettings.GlucoseTargetUpper)
                    {
                        lnAboveTargetCounter += 1;
                    }
                    else if (BGValue < lnProfileSettings.GlucoseTargetLower)
                    {
                        lnBelowTargetCounter += 1;
                    }
                    else
                    {
                        lnWithinTargetCounter += 1;
                    }

                    lnBGAverage += BGValue.Value;                    
                }

                totalReading = lnNumbersOfReading;
                // Decimal Math.Round rounds half to even by default. 3 of 8 above gives 37.5 → 38
                // and 1 of 8 gives 12.5 → 12, so the three percentages need not add to 100.
                abovePercent = Math.Round((decimal)lnAboveTargetCounter / totalReading * 100);
                belowPercent = Math.Round((decimal)lnBelowTargetCounter / totalReading * 100);
                withinPercent = Math.Round((decimal)lnWithinTargetCounter / totalReading * 100);

                if (moBGStatistic.Count == 10)
                {
                    moBGStatistic.Clear();
                }
                
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_NumberOfReadings,
                    lnNumbersOfReading.ToString(),
                    "NumberOfBGReadings"));
               
                // Uses the full span between the two DateTimes, not the whole-day range queried
                // above. For example, 14 readings over 7 days gives 2.0, shown with one decimal.
                double lnAverageReadingsPerDay = lnNumbersOfReading / (SelectedTimeFrame.ToDate - SelectedTimeFrame.FromDate).TotalDays;
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_AvReadingsDay,
                    lnAverageReadingsPerDay.ToString("N1"),
                    "AverageBGReadingsPerDay"));

                // The mean is the summed values over the non-null count, divided in double and
                // cast back to decimal. It is handed to the converter together with the chosen
                // unit and format provider.
                string BGAverage = cBGUnitValueConverter.ConvertFromMgDLToString((decimal)((double)lnBGAverage / lnNumbersOfReading), 
                    Settings.BloodGlucoseUnit, 
                    Settings.DecimalFormatProvider);
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_AvBG + GetUnitForDisplay(),
                    BGAverage,
                    "AverageBG"));

                string medianBG = cBGUnitValueConverter.ConvertFromMgDLToString(CalculateMedian(loEventWithoutNull), 
                    Settings.BloodGlucoseUnit, 
                    Settings.DecimalFormatProvider);
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_Median + GetUnitForDisplay(),
                    medianBG,
                    "MedianBG"));

                string BGStandardDeviation = cBGUnitValueConverter.ConvertFromMgDLToString(CalculateStandardDeviation(loEventWithoutNull), 
                    Settings.BloodGlucoseUnit, 
                    Settings.DecimalFormatProvider);
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_StandardDeviation + GetUnitForDisplay(), BGStandardDeviation,
                    "BGStandardDeviation"));

                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_HypoAbsoluteNumber, lnHypoCounter.ToString(), "AbsolutHypos"));
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_HyperAbsoluteNumber, lnHyperCounter.ToString(), "AbsoluteHypers"));
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_WithinTargetAbsoluteNumber, lnWithinTargetCounter.ToString(), "WithinTarget"));
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_BelowTargetAbsoluteNumber, lnBelowTargetCounter.ToString(), "BelowTarget"));
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_AboveTargetAbsoluteNumber, lnAboveTargetCounter.ToString(), "WithinTarget"));
            }
            else
            {   
                // With no usable readings, every statistic row is still added with "0", so the
                // displayed list keeps the same labels.
                totalReading = 0;
                abovePercent = 0;
                belowPercent = 0;
                withinPercent = 0;

                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_NumberOfReadings, "0", "NumberOfBGReadings"));
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_AvReadingsDay, "0", "AverageBGReadingsPerDay"));
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_AvBG + GetUnitForDisplay(), "0", "AverageBG"));
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_Median + GetUnitForDisplay(), "0", "MediangBG"));
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_StandardDeviation + GetUnitForDisplay(), "0", "BGStandardDeviation"));

                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_HypoAbsoluteNumber, "0", "AbsolutHypos"));
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_HyperAbsoluteNumber, "0", "AbsoluteHypers"));
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_WithinTargetAbsoluteNumber, "0", "WithinTarget"));
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_BelowTargetAbsoluteNumber, "0", "BelowTarget"));
                moBGStatistic.Add(new cStatisticModel(MylifeTranslation.UI_AboveTargetAbsoluteNumber, "0", "WithinTarget"));
            }
        }


        /// <summary>
        /// Both services are used by CalculateStatistics; nothing is loaded here.
        /// </summary>
        public cBgStatisticService(iUIEventService poEventService, 
                                   iUIPatientService poPatientService)
        {
            moEventService = poEventService;
            moPatientService = poPatientService;
        }

        /// <summary>
        /// Builds the unit suffix for value-row labels. It reads moSettings, so it must run after
        /// CalculateStatistics has stored them. Any unit other than the molarity one is labelled
        /// mg/dL.
        /// </summary>
        private string GetUnitForDisplay()
        {
            if (moSettings.BloodGlucoseUnit == eBloodGlucoseUnit.BasedOnMolarity)
            {
                return " [" + MylifeTranslation.UI_Unit_MMolL + "]";
            }
            return " [" + MylifeTranslation.UI_Unit_MgDL + "]";
        }

    }
}

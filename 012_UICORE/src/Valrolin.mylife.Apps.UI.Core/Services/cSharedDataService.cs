/*
 * Holds the preset time frames offered for reports and for statistics, plus the selected frame.
 * Both lists come from the same builder but from separate calls, so they hold distinct cTimeFrame
 * instances and changing an entry in one leaves the other intact. Each list has Today, Yesterday,
 * last 7 days, last month, last 3 and 6 months, and a custom entry with MinValue dates and
 * IsCustom set. Ranges are computed from DateTime.Today at build time, so ReInitialization must be
 * called to move them once the day changes.
 */
using System;
using System.Collections.Generic;
using Valrolin.mylife.Apps.Resources.AppLanguage;
using Valrolin.mylife.Apps.Services.Common;
using Valrolin.mylife.Apps.UI.Core.Model;

namespace Valrolin.mylife.Apps.UI.Core.Services
{
    public class cSharedDataService : iSharedDataService
    {
        private iFormattingService moFormattingService;
        private List<cTimeFrame> moReportTimeFrameItems;
        private List<cTimeFrame> moStatisticTimeFrameItems;

        public List<cTimeFrame> ReportTimeFrameItems
        {
            get
            {
                return moReportTimeFrameItems;
            }
            
        }

        public List<cTimeFrame> StatisticTimeFrameItems
        {
            get
            {
                return moStatisticTimeFrameItems;
            }

        }

        public cTimeFrame SelectedTimeFrame { get; set; }

        private List<cTimeFrame> CreateStatisticTimeFrameItems()
        {
            List<cTimeFrame> loCachedItem = new List<cTimeFrame>();

            // Today
            DateTime today = DateTime.Today;
            // Each range ends at 23:59:59 on its last day.
            DateTime toDate = DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59);
            // Today and Yesterday show the start as device date and time and the end as device
            // time only; longer ranges use cTimeFrame's own date format.
            string interval = moFormattingService.ConvertToDeviceDateTimeFormat(today) + " - " + moFormattingService.ConvertToDeviceTimeFormat(toDate);
            loCachedItem.Add(new cTimeFrame(MylifeTranslation.Today, today, toDate, interval));

            // Yesterday
            today = DateTime.Today.AddDays(-1);
            toDate = DateTime.Today.AddDays(-1).AddHours(23).AddMinutes(59).AddSeconds(59);
            interval = moFormattingService.ConvertToDeviceDateTimeFormat(today) + " - " + moFormattingService.ConvertToDeviceTimeFormat(toDate);
            loCachedItem.Add(new cTimeFrame(MylifeTranslation.Yesterday, today, toDate, interval));

            // Letzte 7 Tage
            today = DateTime.Today.AddDays(-6);
            // Seven days means six days back through the end of today, both ends counted; this
            // toDate is reused by the month ranges below.
            toDate = DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59);
            loCachedItem.Add(new cTimeFrame(MylifeTranslation.last7days, today, toDate));

            //Letzter Monat
            today = DateTime.Today.AddMonths(-1).AddDays(1);
            // Starts one day after today minus a month: if today is the 15th, the range begins on
            // the 16th of the previous month.
            loCachedItem.Add(new cTimeFrame(MylifeTranslation.lastMonth, today, toDate));

            //Letzte 3 Monate
            today = DateTime.Today.AddMonths(-3).AddDays(1);
            loCachedItem.Add(new cTimeFrame(string.Format(MylifeTranslation.UI_LastXMonth, 3), today, toDate));

            //Letzte 6 Monate
            today = DateTime.Today.AddMonths(-6).AddDays(1);
            loCachedItem.Add(new cTimeFrame(string.Format(MylifeTranslation.UI_LastXMonth, 6), today, toDate));

            // Open custom interval
            loCachedItem.Add(new cTimeFrame(MylifeTranslation.UI_CustomTimeFrame, DateTime.MinValue, DateTime.MinValue, true));

            return loCachedItem;
        }

        public cSharedDataService(iFormattingService poFormattingService)
        {
            // Must be assigned before the lists are built, because building them calls the
            // formatting service.
            moFormattingService = poFormattingService;
            moReportTimeFrameItems = CreateStatisticTimeFrameItems();
            moStatisticTimeFrameItems = CreateStatisticTimeFrameItems();
        }

        public void ReInitialization()
        {
            moReportTimeFrameItems = CreateStatisticTimeFrameItems();
            moStatisticTimeFrameItems = CreateStatisticTimeFrameItems();
        }
    }
}

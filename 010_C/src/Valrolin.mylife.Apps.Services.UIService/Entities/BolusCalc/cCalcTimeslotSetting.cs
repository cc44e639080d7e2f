/*
 * A time-of-day window used by the bolus settings entries and tested with IsMatch.
 */
namespace Valrolin.mylife.Apps.Services.UIService.Entities.BolusCalc
{
    using System;

    public class cBolusCalcTimeslotSetting
    {
        public cBolusCalcTimeslotSetting(Int64 plStartTimeAsTicks, Int64 plEndTimeAsTicks)
        {
            this.StartTime = TimeSpan.FromTicks(plStartTimeAsTicks);
            this.EndTime = TimeSpan.FromTicks(plEndTimeAsTicks);
        }

        public cBolusCalcTimeslotSetting()
        {
        }

        public TimeSpan StartTime
        {
            get;
            set;
        }

        public TimeSpan EndTime
        {
            get;
            set;
        }

        /// <summary>
        /// With a start of 06:00 and an end of 11:00, 10:59 matches but 11:00 does not. With a
        /// start of 22:00 and an end of 0, 01:00 fails the start check, so a window never wraps
        /// past midnight.
        /// </summary>
        public bool IsMatch(TimeSpan poTime)
        {
            // ist die Zeit zwischen, also <= StartTime und < EndTime? Sonderregel: EndTime = 0 => kein Endzeitpunkt definiert
            return ((this.StartTime <= poTime) && ((poTime < this.EndTime) || (this.EndTime.Ticks == 0)));
        }
    }
}

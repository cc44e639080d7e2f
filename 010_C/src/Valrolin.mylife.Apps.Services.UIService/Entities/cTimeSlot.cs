/*
 * Holds a start and end time of day built from tick counts, and tests times against them with
 * IsMatch, which does not wrap past midnight.
 */
namespace Valrolin.mylife.Apps.Services.UIService.Entities
{
    using System;

    public class cTimeslot
    {
        public cTimeslot(long plStartTimeAsTicks, long plEndTimeAsTicks)
        {
            this.StartTime = TimeSpan.FromTicks(plStartTimeAsTicks);
            this.EndTime = TimeSpan.FromTicks(plEndTimeAsTicks);
        }

        /// <summary>
        /// Leaves both times at TimeSpan.Zero, so IsMatch returns true for any non-negative time.
        /// </summary>
        internal cTimeslot()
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

        public bool IsMatch(TimeSpan poTime)
        {
            // ist die Zeit zwischen, also <= StartTime und < EndTime? Sonderregel: EndTime = 0 => kein Endzeitpunkt definiert
            return ((this.StartTime <= poTime) && ((poTime < this.EndTime) || (this.EndTime.Ticks == 0)));
        }
    }
}

/*
 * Classifies how one timeslot lies relative to another by comparing their From and To validation
 * times, and builds the "from - to" display text. The overlap checks run in a fixed order, and the
 * first match wins.
 */
using Valrolin.mylife.Apps.Resources.AppLanguage;

namespace Valrolin.mylife.Apps.UI.Core
{
    public static class ITimeslotValidatableExtensions
    {
        public const int EndTimeToValidate = 2359;

        /// <summary>
        /// Names the relation of the compared slot to self, with none meaning the two slots share
        /// no time.
        /// </summary>
        public enum TimeSlotOverlapping
        {
            none,
            start,
            end,
            inside,
            enclosing,
            equals
        }

        /// <summary>
        /// Order matters: equals must precede enclosing, which uses &lt;= and &gt;=. By the time
        /// start is tested, enclosing is already excluded, so start means the compared slot begins
        /// inside self. Example with self 800–1000: 900–1100 gives start, 700–900 gives end, and
        /// 1000–1100 or 600–800 gives none, because slots that only touch don't count.
        /// </summary>
        public static TimeSlotOverlapping ComparedObjectIsOverlapping(this iTimeslotValidateable self,
            iTimeslotValidateable poToCompare)
        {
            if (poToCompare.From.TimeForValidation > self.From.TimeForValidation &&
                poToCompare.To.TimeForValidation < self.To.TimeForValidation)
            {
                return TimeSlotOverlapping.inside;
            }
            if (poToCompare.To.TimeForValidation == self.To.TimeForValidation &&
                poToCompare.From.TimeForValidation == self.From.TimeForValidation)
            {
                return TimeSlotOverlapping.equals;
            }
            if (poToCompare.From.TimeForValidation <= self.From.TimeForValidation &&
                poToCompare.To.TimeForValidation >= self.To.TimeForValidation)
            {
                return TimeSlotOverlapping.enclosing;
            }
            if (poToCompare.From.TimeForValidation < self.To.TimeForValidation &&
                poToCompare.To.TimeForValidation >= self.To.TimeForValidation)
            {
                return TimeSlotOverlapping.start;
            }
            if (poToCompare.To.TimeForValidation > self.From.TimeForValidation &&
                poToCompare.From.TimeForValidation <= self.From.TimeForValidation)
            {
                return TimeSlotOverlapping.end;
            }
            return TimeSlotOverlapping.none;
        }

        /// <summary>
        /// Shows the start without its unit and the end with it, joined by " - ".
        /// </summary>
        public static string GetFormattedTimeSpan(this iTimeslotValidateable self)
        {
            return self.From.DisplayNameWithoutUnit + " - " + self.To.DisplayName;
        }
    }
}

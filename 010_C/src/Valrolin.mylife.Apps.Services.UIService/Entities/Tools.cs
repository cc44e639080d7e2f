/*
 * Converts nullable tick counts to nullable TimeSpans and back, mapping null to null in both
 * directions.
 */
namespace Valrolin.mylife.Apps.Services.UIService.Entities
{
    using System;

    internal static class Tools
    {
        /// <summary>
        /// For example, 600000000 ticks yields one minute.
        /// </summary>
        public static TimeSpan? ToTimeSpan(Int64? plTicks)
        {
            return ( plTicks.HasValue ? new TimeSpan(plTicks.Value) : (TimeSpan?)null);
        }

        public static Int64? ToTicks(TimeSpan? poTimeSpan)
        {
            return (poTimeSpan.HasValue ? poTimeSpan.Value.Ticks : (Int64?)null);
        }
    }
}

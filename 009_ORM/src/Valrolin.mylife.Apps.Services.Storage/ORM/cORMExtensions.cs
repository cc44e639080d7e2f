/*
 * Gives DateTime values a kind when they have none. The mapping setters call it so that stored
 * timestamps carry Utc or Local instead of Unspecified.
 */
using System;


namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    static class cORMExtensions
    {
        public static DateTime AsUTCIfUnspecified(this DateTime poDateTime)
        {
            return SetDateTimeKindIfUnspecified(poDateTime, DateTimeKind.Utc);
        }

        public static DateTime AsLocalIfUnspecified(this DateTime poDateTime)
        {
            return SetDateTimeKindIfUnspecified(poDateTime, DateTimeKind.Local);
        }

        /// <summary>
        /// Only the Kind flag changes and the ticks stay the same, so no time-zone conversion
        /// happens, and Utc or Local inputs are returned untouched.
        /// </summary>
        public static DateTime SetDateTimeKindIfUnspecified(DateTime poDateTime, DateTimeKind peDateTimeKind)
        {
            if (poDateTime.Kind == DateTimeKind.Unspecified)
            {
                return DateTime.SpecifyKind(poDateTime, peDateTimeKind);
            }

            return poDateTime;
        }
    }
}

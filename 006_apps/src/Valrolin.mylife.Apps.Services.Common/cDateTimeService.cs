/*
 * Converts between DateTime, NodaTime Instant and LocalDateTime, always using the system's default
 * TZDB time zone for local times. Instants are the zone-independent form. Local DateTimes are
 * rebuilt from their calendar fields and resolved in that zone.
 */
using System;
using NodaTime;

namespace Valrolin.mylife.Apps.Services.Common
{
    /// <summary>
    /// In this class all general time related converter functions will be handled
    /// </summary>
    public static class cDateTimeService
    {
        /// <summary>
        /// The zone is looked up on every access, so a change to the device time zone takes effect
        /// on the next conversion.
        /// </summary>
        private static DateTimeZone LocalDateTimeZone
        {
            get { return DateTimeZoneProviders.Tzdb.GetSystemDefault(); }
        }

        private static IClock Clock
        {
            get { return SystemClock.Instance; }
        }

        public static Instant Now()
        {
            return Clock.GetCurrentInstant();
        }

        #region Instant
        /// <summary>
        /// A Local-kind value is rebuilt from its fields down to the millisecond, so
        /// sub-millisecond ticks are lost. Unspecified kind falls through to the exception.
        /// </summary>
        public static Instant ConvertToInstant(DateTime poDateTime)
        {
            switch (poDateTime.Kind)
            {
                case DateTimeKind.Local:
                    return ConvertToInstant(new LocalDateTime(poDateTime.Year, poDateTime.Month, poDateTime.Day, poDateTime.Hour, poDateTime.Minute, poDateTime.Second, poDateTime.Millisecond));
                case DateTimeKind.Utc:
                    return Instant.FromDateTimeUtc(poDateTime);
            }

            throw new NotSupportedException("conversion of datetime only supported for DateTimeKind Local or UTC");
        }

        public static Instant ConvertToInstant(int piYear, int piMonth, int piDay, int piHour, int piMinute, int piSecond = 0, int piMS = 0)
        {
            return ConvertToInstant(new LocalDateTime(piYear, piMonth, piDay, piHour, piMinute, piSecond, piMS));
        }

        /// <summary>
        /// AtLeniently shifts a time that falls in a daylight-saving gap forward by the length of
        /// the gap, and resolves an ambiguous time in an overlap to the earlier offset.
        /// </summary>
        public static Instant ConvertToInstant(LocalDateTime poValue)
        {
            var loZonedDateTime = LocalDateTimeZone.AtLeniently(poValue);
            return loZonedDateTime.ToInstant();
        }
        #endregion

        #region DateTime

        /// <summary>
        /// Seconds and milliseconds are dropped and the result has Kind Unspecified. For example,
        /// 10:15:42 local becomes 10:15:00.
        /// </summary>
        public static DateTime ConvertToDateTime(Instant poDateTimeInstant)
        {
            var poldt = GetAsLocalDateTime(poDateTimeInstant);
            return new DateTime(poldt.Year, poldt.Month, poldt.Day, poldt.Hour, poldt.Minute, 0);
        }

        public static DateTime ConvertToDateTimeUTC(Instant poDateTimeInstant)
        {
            return poDateTimeInstant.ToDateTimeUtc();
        }

        /// <summary>
        /// The ticks are 100-nanosecond units counted from the Unix epoch.
        /// </summary>
        public static DateTime ConvertToDateTimeUTC(long plInstantTicks)
        {
            return ConvertToDateTimeUTC(Instant.FromUnixTimeTicks(plInstantTicks));
        }

        /// <summary>
        /// Rounds down to a whole multiple of plTickAmount, counted from DateTime.MinValue, and
        /// keeps the Kind. For example, trimming 10:07:30 to 5 minutes gives 10:05:00. A zero
        /// amount throws DivideByZeroException.
        /// </summary>
        public static DateTime Trim(this DateTime poDateTime, long plTickAmount)
        {
            return poDateTime.AddTicks(-poDateTime.Ticks % plTickAmount);
        }

        public static DateTime Trim(this DateTime poDateTime, TimeSpan poTimeSpan)
        {
            return Trim(poDateTime, poTimeSpan.Ticks);
        }

        #endregion

        #region Misc

        public static LocalDateTime GetAsLocalDateTime(Instant poValue)
        {
            return poValue.InZone(LocalDateTimeZone).LocalDateTime;
        }
        #endregion
    }
}

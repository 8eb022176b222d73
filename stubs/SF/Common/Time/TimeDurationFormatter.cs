// Stand-in for the framework's duration formatter (SF.Common.Time.TimeDurationFormatter): writes a duration as hours
// and minutes ("2h 30m"); the "with one day" forms write a duration of a day or more in days ("1d").
using System;

namespace SF.Common.Time
{
    public static class TimeDurationFormatter
    {
        public static string FormatDurationFromSeconds(long seconds) => Format(TimeSpan.FromSeconds(seconds), false);

        public static string FormatDurationFromSecondsWithOneDay(long seconds) => Format(TimeSpan.FromSeconds(seconds), true);

        public static string FormatDurationFromMillisecondsWithOneDay(long milliseconds) => Format(TimeSpan.FromMilliseconds(milliseconds), true);

        private static string Format(TimeSpan duration, bool days)
        {
            if (days && duration.TotalDays >= 1)
                return $"{(int)duration.TotalDays}d";
            return duration.Minutes == 0 ? $"{(int)duration.TotalHours}h" : $"{(int)duration.TotalHours}h {duration.Minutes}m";
        }
    }
}

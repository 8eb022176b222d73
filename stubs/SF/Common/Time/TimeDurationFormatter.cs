// Stand-in for the framework's duration formatter (SF.Common.Time.TimeDurationFormatter): writes a duration as hours
// and minutes ("2h 30m"); the "with one day" forms write a duration of a day or more in days ("1d"); the
// plural-text form writes it in the given day, hour and minute texts.
using System;

namespace SF.Common.Time
{
    public static class TimeDurationFormatter
    {
        public static string FormatDurationFromSeconds(long seconds) => Format(TimeSpan.FromSeconds(seconds), false);

        public static string FormatDurationFromSecondsWithOneDay(long seconds) => Format(TimeSpan.FromSeconds(seconds), true);

        public static string FormatDurationFromMillisecondsWithOneDay(long milliseconds) => Format(TimeSpan.FromMilliseconds(milliseconds), true);

        /// <summary>
        /// The duration in the resolvers' plural texts: its days, hours and minutes that are not zero ("1 day 2 hours"),
        /// or zero minutes.
        /// </summary>
        public static string FormatDurationFromMilliseconds(long milliseconds, TimeDurationFormatterResolvers resolvers)
        {
            var duration = TimeSpan.FromMilliseconds(milliseconds);
            var parts = new System.Collections.Generic.List<string>();
            if (duration.Days > 0)
                parts.Add(string.Format(resolvers.Days.Resolve(duration.Days), duration.Days));
            if (duration.Hours > 0)
                parts.Add(string.Format(resolvers.Hours.Resolve(duration.Hours), duration.Hours));
            if (duration.Minutes > 0 || parts.Count == 0)
                parts.Add(string.Format(resolvers.Minutes.Resolve(duration.Minutes), duration.Minutes));
            return string.Join(" ", parts);
        }

        private static string Format(TimeSpan duration, bool days)
        {
            if (days && duration.TotalDays >= 1)
                return $"{(int)duration.TotalDays}d";
            return duration.Minutes == 0 ? $"{(int)duration.TotalHours}h" : $"{(int)duration.TotalHours}h {duration.Minutes}m";
        }
    }
}

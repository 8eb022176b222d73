// Stand-in for the framework's time formatter (SF.Common.Utils.TimeFormatter): writes a time left (in ticks) with the
// parameters' TimeSpan format (a time already past is written as zero).
using System;

namespace SF.Common.Utils
{
    public static class TimeFormatter
    {
        /// <summary>The words of a post's time: yesterday, and some days ago ({0}: the days).</summary>
        public class TimeFormatterStrings
        {
            public TimeFormatterStrings(string yesterday, string daysAgo)
            {
                Yesterday = yesterday ?? string.Empty;
                DaysAgo = daysAgo ?? string.Empty;
            }

            public string Yesterday { get; }

            public string DaysAgo { get; }
        }

        /// <summary>A post's time (unix ms): the time of day for today's, the yesterday word for yesterday's, else the
        /// days ago (local days).</summary>
        public static string FormatTimeOrDays(long timestampMs, TimeFormatterStrings strings)
        {
            var time = DateTimeOffset.FromUnixTimeMilliseconds(timestampMs).LocalDateTime;
            int days = (DateTime.Now.Date - time.Date).Days;
            if (days <= 0)
                return time.ToString("HH:mm");
            if (days == 1)
                return strings.Yesterday;
            return strings.DaysAgo.Contains("{0}") ? string.Format(strings.DaysAgo, days) : days + " " + strings.DaysAgo;
        }

        public static string FormatTimeToEnd(this long ticks, FormatTimeParameters parameters)
        {
            var left = TimeSpan.FromTicks(Math.Max(0, ticks));
            var time = parameters.DayResolver != null && left.TotalDays >= 1
                ? FormatTimeToEnd(ticks, parameters.DayResolver)
                : left.ToString(parameters.TimeFormat);
            if (string.IsNullOrEmpty(parameters.TimeText))
                return time;
            return parameters.TimeText.Contains("{0}") ? string.Format(parameters.TimeText, time) : parameters.TimeText + " " + time;
        }

        /// <summary>As FormatTimeToEnd with the day word's resolver, but a time left under the hours given is written in
        /// hours (hh:mm:ss, the hours going past 24).</summary>
        public static string FormatTimeToEndExtendedHoursTextResolver(long ticks, int extendedHours,
            BRITEVEX.Localization.API.PluralText.IPluralTextResolver dayTextResolver)
        {
            var left = TimeSpan.FromTicks(Math.Max(0, ticks));
            if (left.TotalHours < extendedHours)
                return $"{(int)left.TotalHours:00}:{left.Minutes:00}:{left.Seconds:00}";
            return FormatTimeToEnd(ticks, dayTextResolver);
        }

        /// <summary>A time left of a day or more is written as its days with the resolver's plural word for them
        /// ("2 days"), a shorter one as hh:mm:ss.</summary>
        public static string FormatTimeToEnd(this long ticks, BRITEVEX.Localization.API.PluralText.IPluralTextResolver dayTextResolver)
        {
            var left = TimeSpan.FromTicks(Math.Max(0, ticks));
            if (left.TotalDays >= 1)
                return $"{left.Days} {dayTextResolver.Resolve(left.Days)}";
            return left.ToString(@"hh\:mm\:ss");
        }
    

        /// <summary>A time left of a day or more is written as its days with the word for one day or for several ("1 day",
        /// "3 days"), a shorter one in the format (hh:mm:ss unless another is given).</summary>
        public static string FormatTimeToEnd(this long ticks, string daysText, string dayText, string format = @"hh\:mm\:ss")
        {
            var left = TimeSpan.FromTicks(Math.Max(0, ticks));
            if (left.TotalDays >= 1)
                return $"{left.Days} {(left.Days == 1 ? dayText : daysText)}";
            return left.ToString(format);
        }

        /// <summary>A time left of a day or more written short with the templates ({0}: the days, {1}: the hours; the days
        /// template when no hours are left over), a shorter one in the format (125/Dashes' timers).</summary>
        public static string FormatTimeToEndShortened(long ticks, string daysTemplate, string daysAndHoursTemplate, string format)
        {
            var left = TimeSpan.FromTicks(Math.Max(0, ticks));
            if (left.TotalDays >= 1)
                return left.Hours > 0 ? string.Format(daysAndHoursTemplate, left.Days, left.Hours) : string.Format(daysTemplate, left.Days);
            return left.ToString(format);
        }

        /// <summary>The time left in the TimeSpan format, its hours counted in full (a time of a day or more shows more than
        /// 24 hours).</summary>
        public static string FormatTimeToEndFullHours(long ticks, string format = @"hh\:mm\:ss")
        {
            var left = TimeSpan.FromTicks(Math.Max(0, ticks));
            var hours = ((int)left.TotalHours).ToString("00");
            return left.ToString(format.Replace("hh", "'" + hours + "'"));
        }
    }
}

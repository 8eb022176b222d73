/*
 * Converts a Java Date, held as milliseconds since the Unix epoch, to a UTC DateTime.
 */
using System;
using Java.Util;

namespace Facebook.XA.Extensions
{
    internal static class JavaDateExtension
    {
        public static DateTime ToDateTime(this Date date)
        {
            var baseDt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // https://stackoverflow.com/a/22770364
            var baseMs = DateTime.MaxValue.Ticks / TimeSpan.TicksPerMillisecond - baseDt.Ticks / TimeSpan.TicksPerMillisecond;
            var ms = date.Time;
            // baseMs is the largest millisecond offset from the epoch that DateTime can hold;
            // larger values clamp to DateTime.MaxValue instead of making AddMilliseconds throw,
            // and a Time of 0 gives the epoch itself.
            return ms > baseMs ? DateTime.MaxValue : baseDt.AddMilliseconds(ms);
        }
    }
}

// Stand-in for the engine's date extensions (Monosyne.Ext): server timestamps in milliseconds as dates.
using System;

namespace Monosyne.Ext
{
    public static class DateTimeExtensions
    {
        /// <summary>A Unix timestamp in milliseconds as a UTC date.</summary>
        public static DateTime ToDateTime(this long timestampMs) => DateTimeOffset.FromUnixTimeMilliseconds(timestampMs).UtcDateTime;
    }
}

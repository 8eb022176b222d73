// Stand-in for Java.Util.TimeZone: the device's time zone, which is this host's local zone.
using System;

namespace Java.Util
{
    public partial class TimeZone : Java.Lang.Object
    {
        private readonly TimeZoneInfo _zone;

        private TimeZone(TimeZoneInfo zone)
        {
            _zone = zone;
        }

        public static TimeZone Default => new TimeZone(TimeZoneInfo.Local);

        /// <summary>The zone's offset from UTC at that instant (milliseconds since the epoch), daylight saving included.</summary>
        public virtual int GetOffset(long date) =>
            (int)_zone.GetUtcOffset(DateTimeOffset.FromUnixTimeMilliseconds(date)).TotalMilliseconds;
    }
}

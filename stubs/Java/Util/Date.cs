// Stand-in for Java.Util.Date: an instant in milliseconds since the Unix epoch.
using System;

namespace Java.Util
{
    public partial class Date : Java.Lang.Object
    {
        public Date() : this(DateTime.UtcNow) { }

        public Date(long time)
        {
            Time = time;
        }

        public Date(DateTime utc) : this(new DateTimeOffset(utc.ToUniversalTime()).ToUnixTimeMilliseconds()) { }

        public virtual long Time { get; set; }

        public virtual bool After(Date when) => Time > when.Time;
    }
}

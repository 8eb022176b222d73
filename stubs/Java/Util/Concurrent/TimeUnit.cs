// Stand-in for Java.Util.Concurrent.TimeUnit: the units a duration is given in.
namespace Java.Util.Concurrent
{
    public sealed partial class TimeUnit : Java.Lang.Object
    {
        public static readonly TimeUnit Nanoseconds = new TimeUnit(1L);
        public static readonly TimeUnit Microseconds = new TimeUnit(1000L);
        public static readonly TimeUnit Milliseconds = new TimeUnit(1000L * 1000);
        public static readonly TimeUnit Seconds = new TimeUnit(1000L * 1000 * 1000);
        public static readonly TimeUnit Minutes = new TimeUnit(60L * 1000 * 1000 * 1000);
        public static readonly TimeUnit Hours = new TimeUnit(60L * 60 * 1000 * 1000 * 1000);
        public static readonly TimeUnit Days = new TimeUnit(24L * 60 * 60 * 1000 * 1000 * 1000);

        private readonly long _nanos;

        /// <summary>
        /// Each unit here is a managed object holding its length in nanoseconds, unlike Android's
        /// TimeUnit, a bound Java enum whose conversions run in Java.
        /// </summary>
        private TimeUnit(long nanos)
        {
            _nanos = nanos;
        }

        public long ToNanos(long duration) => Convert(duration, 1L);
        public long ToMillis(long duration) => Convert(duration, 1000L * 1000);
        public long ToSeconds(long duration) => Convert(duration, 1000L * 1000 * 1000);

        private long Convert(long duration, long targetNanos)
        {
            // Saturates like java.util.concurrent.TimeUnit instead of overflowing.
            if (_nanos >= targetNanos)
            {
                var factor = _nanos / targetNanos;
                if (duration > long.MaxValue / factor) return long.MaxValue;
                if (duration < long.MinValue / factor) return long.MinValue;
                return duration * factor;
            }
            return duration / (targetNanos / _nanos);
        }
    }
}

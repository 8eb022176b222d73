// Stand-in for the framework's time formatter (SF.Common.Utils.TimeFormatter): writes a time left (in ticks) with the
// parameters' TimeSpan format (a time already past is written as zero).
using System;

namespace SF.Common.Utils
{
    public static class TimeFormatter
    {
        public static string FormatTimeToEnd(this long ticks, FormatTimeParameters parameters)
        {
            var left = TimeSpan.FromTicks(Math.Max(0, ticks));
            return left.ToString(parameters.TimeFormat);
        }
    }
}

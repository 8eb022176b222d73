// Stand-in for the DynamicConfig library's typed readers (DynamicConfig.DynamicConfigExtensions): a time span read from
// its text under a key in the given TimeSpan format.
using System;
using System.Globalization;

namespace DynamicConfig
{
    public static class DynamicConfigExtensions
    {
        /// <summary>The time span the key holds as text in the format; zero when it is absent or not in the format.</summary>
        public static TimeSpan GetTimeSpan(this IDynamicConfig config, string key, string format) =>
            config.TryGetTimeSpan(key, format, out var value) ? value : TimeSpan.Zero;

        /// <summary>True with the time span when the key holds text in the format ("00:20.000" for mm\:ss\.fff).</summary>
        public static bool TryGetTimeSpan(this IDynamicConfig config, string key, string format, out TimeSpan value)
        {
            value = default(TimeSpan);
            return config.TryGet(key, out string text) && text != null &&
                   TimeSpan.TryParseExact(text, format, CultureInfo.InvariantCulture, out value);
        }
    }
}

// Stand-in for the Monosyne engine's value helpers (Monosyne.Ext.TypeExtensions): a time as milliseconds since the Unix
// epoch.
using System;

namespace Monosyne.Ext
{
    public static class TypeExtensions
    {
        public static long ToUnixTimeTotalMilliseconds(this DateTime time) =>
            (long)(time.ToUniversalTime() - DateTime.UnixEpoch).TotalMilliseconds;
    }
}

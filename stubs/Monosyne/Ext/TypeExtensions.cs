// Stand-in for the Monosyne engine's value helpers (Monosyne.Ext.TypeExtensions): a time as milliseconds since the Unix
// epoch.
using System;

namespace Monosyne.Ext
{
    public static class TypeExtensions
    {
        /// <summary>Disposes the object unless it is null (041 imports it from here).</summary>
        public static void DisposeIfNotNull<T>(this T disposable) where T : IDisposable
        {
            if (disposable != null)
                disposable.Dispose();
        }

        /// <summary>Disposes each of the objects that is not null (125/Auctions' assets controller calls it as a plain method).</summary>
        public static void DisposeAll(System.Collections.Generic.IEnumerable<IDisposable> disposables)
        {
            if (disposables == null)
                return;
            foreach (var disposable in disposables)
                disposable?.Dispose();
        }

        /// <summary>Disposes what the selector picks from the object, unless the object is null (125/Auctions' popups
        /// dispose their presenter's view container so).</summary>
        public static void DisposeIfNotNull<T>(this T obj, Func<T, IDisposable> selector) where T : class
        {
            if (obj != null)
                selector(obj)?.Dispose();
        }

        /// <summary>The time as seconds since the Unix epoch.</summary>
        public static long ToUnixTime(this DateTime time) =>
            new DateTimeOffset(time.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(time, DateTimeKind.Utc) : time).ToUnixTimeSeconds();

        /// <summary>The number with its thousands comma-separated (called as a plain method, as 125's jackpot panel does).</summary>
        public static string ToCommaSeparatedString(long value) => value.ToCommaSeparatedString();

        public static string ToCommaSeparatedString(double value) => value.ToCommaSeparatedString();

        /// <summary>The number comma-separated with its fraction (called as a plain method, as 125's Lucy cruise wheel does).</summary>
        public static string ToCommaSeparatedStringWithFractional(double value) => value.ToCommaSeparatedStringWithFractional();

        /// <summary>Sets the entity's component only when it has it (called as a plain method, as 125's reel engine bridge does).</summary>
        public static void TrySetEntityIndex(Monosyne.Entities.Entity entity, Monosyne.Entities.Index componentIndex, int value) =>
            entity.TrySetEntityIndex(componentIndex, value);

        public static long ToUnixTimeTotalMilliseconds(this DateTime time) =>
            (long)(time.ToUniversalTime() - DateTime.UnixEpoch).TotalMilliseconds;
    }
}

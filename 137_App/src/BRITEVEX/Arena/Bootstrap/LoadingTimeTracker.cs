/*
 * Keeps the latest UTC time for each milestone name in one static dictionary and logs it; tracking
 * a name again overwrites its earlier time.
 */
using System;
using System.Collections.Generic;
using XLog;

namespace BRITEVEX.Arena.Bootstrap
{
    /// <summary>
    /// Records when each named loading milestone was reached.
    /// </summary>
    public static class LoadingTimeTracker
    {
        public const string SlotomaniaClientStart = "SlotomaniaClientStart";

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LoadingTimeTracker));
        private static readonly Dictionary<string, DateTime> TimeStamps = new Dictionary<string, DateTime>();

        public static void TrackTimeStamp(string name)
        {
            // The time is read before taking the lock, so waiting for the lock does not shift it.
            var now = DateTime.UtcNow;
            // Locking keeps concurrent calls from corrupting the shared dictionary.
            lock (TimeStamps)
                TimeStamps[name] = now;
            Log.Info($"Loading milestone {name} at {now:O}");
        }
    }
}

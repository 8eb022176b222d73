/*
 * Decides whether an exception from wrapped code is swallowed and followed by a recovery action,
 * or rethrown. TryHandleException returns true to mean rethrow. That happens when no Collector is
 * set, when the previous session's crash is too recent, when too many errors fall within one
 * minute, or when the recovery action itself fails. Otherwise the error is reported through
 * Tracker if it is set, or through Collector if not, and then safeAction runs. The crash count,
 * the window start and LastCrashDateTime are static state shared by every caller, and Collector
 * must be assigned before any error can be swallowed.
 */
namespace BRITEVEX.CrashHandler
{
    using System;
    using System.Collections.Generic;
    using Core.Crashes;
    using CrashTracker;
    using XLog;

    public static class SafeExceptionHandlerUtil
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SafeExceptionHandlerUtil));

        private const int DefaultTimeForRestartAfterLastCrashInMins = 15;
        /// <summary>
        /// Public and mutable so configuration can replace it; SafeSlotomaniaGame sets it from a
        /// dynamic config value given in seconds.
        /// </summary>
        public static TimeSpan TimeForRestartAfterLastCrash = TimeSpan.FromMinutes(DefaultTimeForRestartAfterLastCrashInMins);

        private static readonly TimeSpan MeasureTimeDuration = TimeSpan.FromMinutes(1);
        /// <summary>
        /// Counts errors handled in the current one-minute window that starts at
        /// crashMeasureTimeStart; default(DateTime) there means no window is open yet.
        /// </summary>
        private static int crashCount;
        private static DateTime crashMeasureTimeStart;
        /// <summary>
        /// With 2, the first and second errors within a minute are swallowed and the third
        /// rethrows: the counter goes 0 to 1, then 1 to 2, and then 2 &gt;= 2 stops it.
        /// </summary>
        private const int MaxCrashes = 2;

        public static DateTimeOffset LastCrashDateTime;

        /// <summary>
        /// Only the setters are public, so other code can inject these but not read them.
        /// </summary>
        public static CrashCollector Collector { private get; set; }
        public static ICrashTracker Tracker { private get; set; }

        private static bool CanRestart
        {
            get
            {
                if (LastCrashDateTime == default(DateTimeOffset))
                {
                    Log.Trace("There were no crashes on previous sessions");
                    return true;
                }

                Log.Trace($"DateTimeOffset.Now '{DateTimeOffset.Now}' > LastCrashDateTime.Add(TimeForRestartAfterLastCrash) '{LastCrashDateTime.Add(TimeForRestartAfterLastCrash)}'");
                // Example: with a last crash at 10:00 and the 15-minute default, errors before
                // 10:15 rethrow and later ones may be handled.
                return DateTimeOffset.Now > LastCrashDateTime.Add(TimeForRestartAfterLastCrash);
            }
        }

        public static void WrapMethod(Action action, Action safeAction)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the original exception and keeps its stack trace.
                if (TryHandleException(ex, safeAction))
                {
                    throw;
                }
            }
        }

        public static TResult WrapMethod<TSource, TResult>(Func<TSource, TResult> action, TSource source, Action safeAction)
        {
            try
            {
                return action(source);
            }
            catch (Exception ex)
            {
                if (TryHandleException(ex, safeAction))
                {
                    throw;
                }
            }
            // Reached only when the error was swallowed, so the caller gets default(TResult), such
            // as null or 0.
            return default(TResult);
        }

        public static bool TryHandleException(Exception ex, Action safeAction = null)
        {
            if (Collector == null)
            {
                Log.Trace("Collector is not defined");
                return true;
            }

            // Set fresh on every call so that reporting sees only this error's data.
            Collector.LastCrashParameters = new CrashParameters();
            if (!CanRestart)
            {
                return true;
            }

            if (crashMeasureTimeStart == default(DateTime))
            {
                crashMeasureTimeStart = DateTime.Now;
            }
            else
            {
                if (DateTime.Now - crashMeasureTimeStart < MeasureTimeDuration)
                {
                    // Records the milliseconds since the window opened, so the report shows how
                    // close together the errors came.
                    Collector.LastCrashParameters.CatchedExceptionsTimeDiffMs = (DateTime.Now - crashMeasureTimeStart).TotalMilliseconds;
                    if (crashCount >= MaxCrashes)
                    {
                        Log.Info($"Reached max amount of crashes - {MaxCrashes}");
                        Collector.LastCrashParameters.Type = HandledType.GameRestart;
                        return true;
                    }
                }
                else
                {
                    // The window has expired. This error opens a new window.
                    crashMeasureTimeStart = DateTime.Now;
                    crashCount = 0;
                }
            }

            Log.Info($"Error happened, time - {crashMeasureTimeStart}, count - {crashCount}");
            crashCount++;

            Log.Fatal("Crash was collected:", ex);

            Collector.LastCrashParameters.Type = HandledType.Handled;
            // The tracker is preferred, and Collector.Collect is used only when no tracker is set.
            if (Tracker == null)
            {
                Collector.Collect(ex, isCustom: false);
            }
            else
            {
                TrackError(ex);
            }
            // Cleared after reporting so the next error does not carry stale values.
            Collector.LastCrashParameters = null;

            try
            {
                // If the recovery action throws, that failure is logged and the original error is
                // rethrown by the caller.
                safeAction?.Invoke();
            }
            catch (Exception restartApplicationEx)
            {
                Log.Error("Failed restart app:", restartApplicationEx);
                return true;
            }
            return false;
        }

        private static void TrackError(Exception ex)
        {
            var param = new Dictionary<string, string>();
            // These are read before the parameters are cleared; a missing value becomes a null
            // entry.
            param.Add("Handled", Collector?.LastCrashParameters?.Type.ToString());
            param.Add("ExceptionsDiffTimeMs", Collector?.LastCrashParameters?.CatchedExceptionsTimeDiffMs.ToString());
            Tracker.TrackError(ex, param);
        }
    }
}

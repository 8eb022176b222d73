/*
 * Sets up the XLog log manager. Initialize keeps the given targets and builds a line formatter
 * with Unix line endings. It registers each target for Debug through Fatal, initializes the
 * manager, adds extra targets, routes the UI engine's own log through XLog at Debug, and finally
 * logs how long setup took. UpdateTargets hands later targets to an InitialTarget among the
 * current ones, which replays its buffer into them, and lowers logcat output to Warn and above. If
 * logging is not yet initialized, UpdateTargets initializes it with the given targets. If it is
 * initialized but has no InitialTarget, nothing happens.
 */
using Android.App;
using Monosyne.Dev;
using SF.Common.Logging;
using BRITEVEX.Shared.Dev.Logging;
using System;
using System.Diagnostics;
using System.Linq;
using XLog;
using XLog.Android.Targets;
using XLog.Categories;
using XLog.Formatters;
using XLog.NET.Targets;

namespace XLog
{
    public static class LogManagerInitializer
    {
        private class LogOutput : ILogOuput
        {
            private readonly Logger Log = LogManager.Default.GetLogger(nameof(Monosyne));
            public void WriteLine(string format, params object[] args)
            {
                // The engine's format string and arguments are combined with string.Format before
                // logging, so a format that does not match its arguments throws here.
                Log.Debug(LogCategory.UiEngine, string.Format(format, args));
            }
        }

        public static Target[] Targets { get; private set; }

        public static void Initialize(params Target[] targets)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            Targets = targets;

            var categoryRegistrar = new LogCategoryRegistrar();
            var lineFormatter = new LineFormatter(new DefaultCategoryFormatter(categoryRegistrar), true, LineEnding.UnixLineEnding);

            var config = new LogConfig(lineFormatter, categoryRegistrar)
            {
                IsEnabled = true
            };

            foreach (var target in targets)
            {
                AddTarget(config, target);
            }

            LogManager.Init(config);

            SlotomaniaLogConfigurator.AddExtraTargets(config);

            Monosyne.Dev.Log.Handler = new DefaultLogHandler(new LogOutput());
            // The logger is obtained only after LogManager.Init has run with the new
            // configuration.
            var Log = LogManager.Default.GetLogger(nameof(LogManagerInitializer));

            stopwatch.Stop();
            Log.Info($"Logging initialized in {stopwatch.ElapsedMilliseconds}ms. UtcNow is {DateTime.UtcNow:s}.");
        }

        public static void UpdateTargets(Target[] targets)
        {
            if (Targets != null)
            {
                // The Targets property is not replaced here. It keeps the original array, and the
                // new targets live inside the InitialTarget.
                if (Targets.Any(t => t is InitialTarget))
                {
                    var initialTarget = Targets.First(t => t is InitialTarget) as InitialTarget;
                    initialTarget.AddTargets(targets);
                    // Runs after AddTargets, which had set logcat to Trace, so logcat ends up
                    // receiving only Warn and above.
                    initialTarget.UpdateLogLevelForTargetType(LogLevel.Warn, typeof(LogcatTarget));
                }
            }
            else
            {
                Initialize(targets);
            }
        }

        private static void AddTarget(LogConfig config, Target target)
        {
            config.AddTarget(LogLevel.Debug, LogLevel.Fatal, target);
        }
    }
}

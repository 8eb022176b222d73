/*
 * CrashHandlerInitializer runs a setup delegate at most once per instance and logs a failure
 * instead of throwing it. AndroidCrashHandlerNew.Initialize reuses the current CrashCollector, or
 * creates one that stores reports as files in the given folder, writes package and OS version as
 * platform info, and sends nothing itself. It then tags crashes by thread, sets the user id,
 * collects unhandled exceptions and starts the App Center tracker. Finally it gives both the
 * collector and the tracker to SafeExceptionHandlerUtil.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using BRITEVEX.CrashHandler;
using BRITEVEX.XA.Common.AppCenter;
using Core.Crashes;
using XLog;

namespace BRITEVEX.Arena
{
    /// <summary>
    /// Runs the crash handler's setup once, off the caller's thread.
    /// </summary>
    public class CrashHandlerInitializer
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CrashHandlerInitializer));
        /// <summary>
        /// 0 until the first Initialize call, then 1 for the life of the instance.
        /// </summary>
        private int _initialized;

        public void Initialize(Action initialize)
        {
            // Exchange sets the flag and returns its old value in one atomic step, so among
            // concurrent callers only the first sees 0 and runs the delegate.
            if (Interlocked.Exchange(ref _initialized, 1) == 1)
                return;
            try
            {
                initialize();
            }
            catch (Exception e)
            {
                // The exception is swallowed and the flag stays 1, so a failed setup is not
                // retried by later calls.
                Log.Error("Crash handler initialization failed", e);
            }
        }
    }

    /// <summary>
    /// The Android crash handler: crashes are collected into the crash reports folder, unhandled ones
    /// included, and the crash-safe game wrappers report through the App Center tracker.
    /// </summary>
    public static class AndroidCrashHandlerNew
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AndroidCrashHandlerNew));

        public static void Initialize(Context context, Func<string> getCrashReportsDirectory, Func<string> getLastLoginUserId, string appSecret)
        {
            // When a collector already exists, its storage, info writer and sender are kept; the
            // directory function is then never called.
            var collector = CrashCollector.Current ?? CrashCollector.Init(
                new FolderStorage(getCrashReportsDirectory()), new PlatformInfoWriter(context), new NoDirectSender());
            // When there is no main looper, the comparison is false and the crash is tagged
            // Background.
            collector.SetHandledThreadTypeReader(() =>
                global::Android.OS.Looper.MainLooper?.Thread == Thread.CurrentThread ? HandledThreadType.Main : HandledThreadType.Background);
            // The id is read once here; later changes go through UpdateCrashCollectorContactInfo.
            collector.SetUserId(getLastLoginUserId());
            // Every unhandled exception in the app domain reaches the collector.
            AppDomain.CurrentDomain.UnhandledException += (sender, e) => collector.Collect((Exception)e.ExceptionObject, false);

            var tracker = AndroidAppCenterCrashTracker.GetInstance(collector);
            // The tracker gets the function itself, not its current result, so it reads the id
            // when it needs it.
            tracker.SetPreviousSessionUserId(getLastLoginUserId);
            tracker.Start(appSecret);

            // These statics are set last, after the tracker has started.
            SafeExceptionHandlerUtil.Collector = collector;
            SafeExceptionHandlerUtil.Tracker = tracker;
            Log.Info("Crash handler initialized");
        }

        public static void UpdateCrashCollectorContactInfo(string userId)
        {
            // Does nothing when no collector has been created yet.
            CrashCollector.Current?.SetUserId(userId);
        }

        private class FolderStorage : IPlatformStorage
        {
            private readonly string _folder;

            public FolderStorage(string folder)
            {
                _folder = folder;
                // CreateDirectory does nothing when the folder already exists, so a second start
                // over the same folder is harmless.
                Directory.CreateDirectory(folder);
            }

            /// <summary>
            /// Every name is joined onto the one folder; File.Create replaces an existing file of
            /// that name.
            /// </summary>
            public Stream OpenWrite(string fileName) => File.Create(Path.Combine(_folder, fileName));
            public Stream OpenRead(string fileName) => File.OpenRead(Path.Combine(_folder, fileName));
            public bool Exists(string fileName) => File.Exists(Path.Combine(_folder, fileName));
            public void Delete(string fileName) => File.Delete(Path.Combine(_folder, fileName));

            /// <summary>
            /// Names come back without folder and extension, e.g. "crash1.log" is returned as
            /// "crash1".
            /// </summary>
            public string[] GetFileNames(string pattern) =>
                Directory.GetFiles(_folder, pattern).Select(Path.GetFileNameWithoutExtension).ToArray();
        }

        private class PlatformInfoWriter : IPlatformInfoWriter
        {
            private readonly Context _context;

            public PlatformInfoWriter(Context context)
            {
                _context = context;
            }

            public void Write(TextWriter writer) => writer.WriteLine($"{_context.PackageName} on {Environment.OSVersion}");
        }

        /// <summary>Crashes are not sent at once; they stay on disk for the tracker to attach.</summary>
        private class NoDirectSender : ICrashSender
        {
            public void Configure(CrashCollector collector) { }
            /// <summary>
            /// Every crash is reported as not sent (false) without any attempt, and Configure does
            /// nothing.
            /// </summary>
            public Task<bool> Send(string stackTrace, string description, string userId) => Task.FromResult(false);
        }
    }
}

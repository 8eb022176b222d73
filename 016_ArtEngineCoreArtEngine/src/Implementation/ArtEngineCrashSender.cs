/*
 * Logs a failure and forwards it to an exception reporter, wrapped in an AppStackTraceException.
 * The wrapper's message joins the sender's info, the description, the original exception message
 * and the animation trace taken from the context. The original exception and its stack trace are
 * passed into the wrapper. Any failure while reporting is caught and logged, so SendCrashLog
 * itself returns normally after the reporter call.
 */
using System;
using System.Diagnostics;
using System.Linq;
using ArtEngine.Core.ArtEngine.Contract;
using Core.Crashes;
using XLog;

namespace ArtEngine.Core.ArtEngine.Implementation
{
    public class ArtEngineCrashSender : IArtEngineCrashSender
    {
        public static readonly Logger Log = LogManager.Default.GetLogger("ArtEngineCrashSender");
        /// <summary>
        /// Shared instance with no exception reporter and the info text "Test".
        /// </summary>
        public static IArtEngineCrashSender DefaultArtEngineCrashSender = new ArtEngineCrashSender(null, "Test");

        public ArtEngineCrashSender(IExceptionReporter exceptionReporter, string info)
        {
            _exceptionReporter = exceptionReporter;
            _info = info; 
        }
        readonly IExceptionReporter _exceptionReporter;  

        readonly string _info;
        public string GetInfo()
        {
            return _info;
        }

        /// <summary>
        /// This method shows all Unhandled and handled(swallowed) exceptions.
        /// Use it when decided to swallow exception (eg Exception or ArtEngineException)
        /// to notify the development team about the possible problem.
        /// </summary>
        public void SendCrashLog(string description, Exception exception = null, AnimationContext context = null)
        {
            Log.Error(description, exception);

            // Empty strings are used when no exception is given, so description-only reports still
            // build a complete message.
            var originalStackTrace = exception == null ? string.Empty : exception.StackTrace;
            var originalMessage = exception == null ? string.Empty : exception.Message;

            // The message has four newline-separated parts: info, description, original message,
            // then the animation trace lines; a null context leaves the last part empty.
            var appException  = new AppStackTraceException($"{_info}\n{description}\n{originalMessage}\n{GetAnimationStackTrace(context)}",
                                                      exception, originalStackTrace);

            try
            {
                _exceptionReporter.ReportException(appException);
            }
            catch (Exception e)
            {
                // A null reporter, as in the default instance, also ends up here, so only the log
                // entry remains.
                Log.Error("Error during reporting an exception!", e);
            }
        }

        static string GetAnimationStackTrace(AnimationContext context)
        {
            // Each trace becomes "AnimId, Executor" on its own line; for example, two traces give
            // two lines joined by a single newline.
            return context == null
                       ? string.Empty
                       : string.Join("\n", context.AnimationTraces.Select(t => $"{t.AnimId}, {t.Executor}"));
        }

        [Conditional("DEV_BUILD")]
        void DevThrowException(Exception exception)
        {
            if (Debugger.IsAttached)
            {
                DebuggerBreak(exception);
            }
        }

        async System.Threading.Tasks.Task DebuggerBreak(Exception exception)
        {
            await System.Threading.Tasks.Task.Yield();
            Debugger.Break();
        }
    }
}

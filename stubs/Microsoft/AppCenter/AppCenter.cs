// Stand-in for the App Center SDK (Microsoft.AppCenter, Microsoft.AppCenter.Crashes): no service behind it;
// started services and the user id are kept, tracked errors are logged to the console.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static string AppSecret { get; private set; }
        public static string UserId { get; private set; }

        /// <summary>
        /// Only Crashes is enabled; the App Center SDK starts every service type given.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            AppSecret = appSecret;
            foreach (var service in services)
                if (service == typeof(Crashes.Crashes))
                    Crashes.Crashes.Enabled = true;
        }

        public static void SetUserId(string userId) => UserId = userId;
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public enum UserConfirmation
    {
        DontSend,
        Send,
        AlwaysSend
    }

    public class ErrorReport
    {
        public DateTimeOffset AppErrorTime { get; set; }
    }

    public class ErrorAttachmentLog
    {
        public string Text { get; private set; }
        public string FileName { get; private set; }

        public static ErrorAttachmentLog AttachmentWithText(string text, string fileName) =>
            new ErrorAttachmentLog { Text = text, FileName = fileName };
    }

    public class SentErrorReportEventArgs : EventArgs
    {
        public ErrorReport Report { get; set; }
    }

    public class FailedToSendErrorReportEventArgs : EventArgs
    {
        public ErrorReport Report { get; set; }
        public Exception Exception { get; set; }
    }

    public delegate IEnumerable<ErrorAttachmentLog> GetErrorAttachmentsCallback(ErrorReport report);

    public delegate bool ShouldAwaitUserConfirmationCallback();

    public static class Crashes
    {
        internal static bool Enabled { get; set; }

        public static event EventHandler<SentErrorReportEventArgs> SentErrorReport;
        public static event EventHandler<FailedToSendErrorReportEventArgs> FailedToSendErrorReport;

        public static GetErrorAttachmentsCallback GetErrorAttachments { get; set; }
        public static ShouldAwaitUserConfirmationCallback ShouldAwaitUserConfirmation { get; set; }

        public static Task<bool> IsEnabledAsync() => Task.FromResult(Enabled);

        /// <summary>No report of an earlier session exists on this host.</summary>
        public static Task<ErrorReport> GetLastSessionCrashReportAsync() => Task.FromResult<ErrorReport>(null);

        /// <summary>
        /// Properties and attachments are ignored, unlike the App Center SDK, which sends them with
        /// the error report.
        /// </summary>
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null, params ErrorAttachmentLog[] attachments)
        {
            Console.Error.WriteLine($"AppCenter: error tracked: {exception.GetType().Name}: {exception.Message}");
        }

        /// <summary>
        /// Empty here; in the App Center SDK it sends or drops the crash reports awaiting
        /// confirmation.
        /// </summary>
        public static void NotifyUserConfirmation(UserConfirmation confirmation) { }
    }
}

/*
 * Connects App Center crash reporting to a crash collector. Start attaches the SDK and login event
 * handlers, starts the SDK and then records when the previous session crashed. When the SDK asks
 * for user confirmation, the stored crash descriptions are gathered into _logs on a background
 * thread and sending is then confirmed. The attachments handler returns _logs as one text
 * attachment cut to the size limit. After a report is sent, each crash the collector lists is
 * deleted, while TrackError sends handled exceptions with the collector's description attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Core.Crashes;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using BRITEVEX.CrashHandler;
using BRITEVEX.CrashHandler.CrashTracker;
using BRITEVEX.Shared.Login;
using XLog;

namespace BRITEVEX.AppCenterCrashTracker
{
    /// <summary>
    /// Crashtracker based App center
    /// </summary>
    public class AppCenterCrashTracker : ICrashTracker
    {
        /// <summary>
        /// Singleton instance
        /// </summary>
        private static ICrashTracker _instance;
        protected readonly CrashCollector _crashCollector;
        private string _logs;
        private bool _isStarted;
        /// <summary>
        /// Longer attachment text is cut so that only its last MaxAttachmentSizeInByte bytes of
        /// UTF-8 are kept.
        /// </summary>
        private const int MaxAttachmentSizeInByte = 7 * 1024 * 1024; // 7MB limit for attachment set by app center

        private static readonly Logger Log = LogManager.Default.GetLogger("AppCenterCrashTracker");

        /// <summary>
        /// Crash tracker constructor
        /// </summary>
        /// <param name="collector">crash collector</param>
        protected AppCenterCrashTracker(CrashCollector collector)
        {
            _crashCollector = collector;
        }

        /// <summary>
        /// Singleton instance (not thread safe)
        /// </summary>
        /// <returns></returns>
        public static ICrashTracker GetInstance(CrashCollector collector)
        {
            // The check runs on every call, even after the instance exists.
            if (collector == null)
            {
                throw new ArgumentException("CrashCollector is null");
            }
            // Only the first call's collector is used; later calls return the same instance and
            // ignore their collector argument.
            return _instance ?? (_instance = new AppCenterCrashTracker(collector));
        }


        /// <summary>
        /// Start 
        /// </summary>
        /// <param name="appSecret">appSecret of appcenter</param>
        public virtual void Start(string appSecret)
        {
            if (_isStarted)
            {
                return;
            }

            // The flag is set before subscribing, so a repeated Start never attaches the handlers
            // twice.
            _isStarted = true;
            // Handlers are attached before AppCenter.Start, so events the SDK raises while
            // starting are already handled.
            Subscribe();
            AppCenter.Start(appSecret, typeof(Crashes));
            Log.Info("Appcenter started ...");
            // This is async void and is not awaited, so Start returns before the last crash time
            // is set.
            SetLastCrashDateTime();
        }

        /// <summary>
        /// This is a wrapper function to track error on appcenter
        /// </summary>
        /// <param name="exception">Exception</param>
        /// <param name="param"></param>
        public async Task TrackError(Exception exception, Dictionary<string, string> param = null)
        {
            // When Crashes is disabled, nothing is tracked and no attachment is built.
            if (await Crashes.IsEnabledAsync())
            {
                var text = _crashCollector.GetDescription(exception);
                var errorAttachmentLog = GetErrorAttachmentLog(text);
                Crashes.TrackError(exception, param, errorAttachmentLog);
            }
        }

        /// <summary>
        /// Set userid from previoussession
        /// </summary>
        /// <param name="getUserIdFunc"></param>
        /// <returns></returns>
        public async Task SetPreviousSessionUserId(Func<string> getUserIdFunc)
        {
            // The delegate runs on the thread pool; a null delegate gives a null id, which is
            // still passed to SetUserId.
            var id = await Task.Run(() => getUserIdFunc?.Invoke());
            SetUserId(id);
        }

        private async void SetLastCrashDateTime()
        {
            var lastSessionCrash = await Crashes.GetLastSessionCrashReportAsync();
            // The report is null when the previous session did not crash, and the stored time is
            // then left unchanged.
            if (lastSessionCrash != null)
            {
                SafeExceptionHandlerUtil.LastCrashDateTime = lastSessionCrash.AppErrorTime;
            }
        }

        private void Subscribe()
        {
            Crashes.SentErrorReport += SentErrorReportHandler;
            Crashes.FailedToSendErrorReport += FailedToSendErrorReportHandler;
            Crashes.GetErrorAttachments += GetErrorAttachmentsHandler;
            Crashes.ShouldAwaitUserConfirmation += UserConfirmationHandler;
            // Keeps the App Center user id in step with the user ids that authentication delivers.
            AuthenticationExternalDataUpdater.AuthenticationDataReceived += UserIdUpdatedHandler;
        }

        private void SetUserId(string id)
        {
            AppCenter.SetUserId(id);
        }

        private void UserIdUpdatedHandler(string id)
        {
            SetUserId(id);
        }

        private bool UserConfirmationHandler()
        {
            // Sending is confirmed only after SetLogs finishes, so the attachments handler sees
            // the freshly gathered _logs.
            Task.Run(async () =>
            {
                await SetLogs();
                Crashes.NotifyUserConfirmation(UserConfirmation.Send);
            });

            // Returning true makes the SDK wait for NotifyUserConfirmation instead of sending at
            // once.
            return true;
        }

        private IEnumerable<ErrorAttachmentLog> GetErrorAttachmentsHandler(ErrorReport report)
        {
            // _logs is null until SetLogs has run, which GetErrorAttachmentLog turns into an empty
            // attachment.
            return GetErrorAttachmentLog(_logs);
        }

        private ErrorAttachmentLog[] GetErrorAttachmentLog(string attachmentLog)
        {
            attachmentLog = attachmentLog ?? string.Empty;

            // Example: a string of 8 MB of UTF-8 gives an offset of 1 MB, so the first 1 MB is
            // dropped and the newest 7 MB is kept.
            if (Encoding.UTF8.GetByteCount(attachmentLog) > MaxAttachmentSizeInByte)
            {
                var bytesArray = Encoding.UTF8.GetBytes(attachmentLog);
                var offset = bytesArray.Length - MaxAttachmentSizeInByte;
                var byteArray = new byte[MaxAttachmentSizeInByte];
                Array.Copy(bytesArray, offset, byteArray, 0, byteArray.Length);
                attachmentLog = Encoding.UTF8.GetString(byteArray);
            }
            return new[] {ErrorAttachmentLog.AttachmentWithText(attachmentLog, "Attachment.txt")};
        }


        private void FailedToSendErrorReportHandler(object sender, FailedToSendErrorReportEventArgs e)
        {
            Log.Info("Appcenter SDK has failed to send a crash log");
        }

        private void SentErrorReportHandler(object sender, SentErrorReportEventArgs e)
        {
            Log.Info("Appcenter SDK has sent a crash log successfully");

            // This runs after any report is sent, not only for the crashes in that report.
            foreach (var crashId in _crashCollector.GetCrashIds())
            {
                _crashCollector.DeleteCrash(crashId);
            }

        }

        /// <summary>
        /// Descriptions are joined with no separator, and ids whose crash is null or whose
        /// description is empty are skipped.
        /// </summary>
        private async Task SetLogs()
        {
            _logs = await Task.Run(() =>
            {
                var builder = new StringBuilder();
                foreach (var id in _crashCollector.GetCrashIds())
                {
                    var crash = _crashCollector.GetCrash(id);
                    if (crash != null && !string.IsNullOrEmpty(crash.Description))
                    {
                        builder.Append(crash.Description);
                    }
                }

                return builder.ToString();
            });
        }

    }
}

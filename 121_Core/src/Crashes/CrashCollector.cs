/*
 * Records exceptions as crash reports. Each report is either saved to storage as text files named
 * by a new GUID, or sent straight away through an ICrashSender, which falls back to saving if the
 * send fails. Init creates the single instance reached through Current, and the setters supply the
 * sender, formatter, description loader, thread-type reader and user data used by every later
 * report. Stored reports are listed with GetCrashIds, read with GetCrash and removed with
 * DeleteCrash. Most failures in this work go to InternalExceptionOccured and are not thrown.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using XLog;

namespace Core.Crashes
{
    public class CrashCollector
    {
        /// <summary>
        /// Receives exceptions from the collector's own work; the empty default handler means
        /// raising it needs no null check.
        /// </summary>
        public event Action<System.Exception> InternalExceptionOccured = (a => { });

        private static readonly Logger Log = LogManager.Default.GetLogger("CrashCollector");

        private static CrashCollector _current;

        /// <summary>
        /// A crash id maps to these file names by extension; the stack-trace file is the one
        /// GetCrashIds looks for.
        /// </summary>
        private const string StackTraceFilePattern = "*.stacktrace";
        private const string PlatformInfoFileFormat = "{0}.platforminfo";
        private const string UserFileFormat = "{0}.user";
        private const string ContactFileFormat = "{0}.contact";
        private const string StackTraceFileFormat = "{0}.stacktrace";
        private const string DescriptionFileFormat = "{0}.description";

        private readonly IPlatformInfoWriter _platformInfoWriter;
        private readonly IPlatformStorage _storage;
        private string _userId;
        private string _contact;

        private ICrashSender _sender;

        /// <summary>
        /// When set, this object supplies the header fields of every report and is modified in
        /// place by GetCrashParameters; when null, a new CrashParameters is used each time.
        /// </summary>
        public CrashParameters LastCrashParameters;
        private ExceptionWriter _exceptionWriter;
        private Func<System.Exception, string> _descriptionLoader;
        /// <summary>
        /// Called for every report without a null check, so SetHandledThreadTypeReader must run
        /// before any exception is collected; otherwise the NullReferenceException goes to
        /// InternalExceptionOccured and the report is not completed.
        /// </summary>
        private Func<HandledThreadType> _threadTypeReader;

        private CrashCollector(IPlatformStorage storage, IPlatformInfoWriter platformInfoWriter)
        {
            _exceptionWriter = new ExceptionWriter();

            _storage = storage;
            _platformInfoWriter = platformInfoWriter;
        }

        public static CrashCollector Current { get { return _current; } }

        public ICrashSender Sender { get { return _sender; } }

        public void SetSender(ICrashSender sender)
        {
            _sender = sender;
        }

        /// <summary>
        /// Creates the single instance, and a second call throws. The sender is configured with the
        /// new collector before being attached.
        /// </summary>
        public static CrashCollector Init(IPlatformStorage storage, IPlatformInfoWriter platformInfoWriter, ICrashSender sender)
        {
            if (_current != null)
            {
                throw new InvalidOperationException("CrashCollector already initialized.");
            }

            _current = new CrashCollector(storage, platformInfoWriter);
            sender.Configure(_current);
            _current.SetSender(sender);

            return _current;
        }

        public CrashCollector SetExceptionWriter(ExceptionWriter exceptionWriter)
        {
            _exceptionWriter = exceptionWriter;
            return this;
        }

        public CrashCollector SetDescriptionLoader(Func<System.Exception, string> descriptionLoader)
        {
            _descriptionLoader = descriptionLoader;
            return this;
        }

        public void SetHandledThreadTypeReader(Func<HandledThreadType> threadTypeReader)
        {
            _threadTypeReader = threadTypeReader;
        }

        public CrashCollector SetContactInfo(string userId, string contact)
        {
            _userId = userId;
            _contact = contact;
            return this;
        }

        public CrashCollector SetUserId(string userId)
        {
            _userId = userId;
            return this;
        }

        public void Collect(System.Exception e)
        {
            Collect(e, false, false);
        }

        /// <summary>
        /// Removing before adding keeps the handler attached only once, even if this is called
        /// again for the same reporter.
        /// </summary>
        public void SubscribeOnReporter(IExceptionReporter reporter)
        {
            Log.Info("Subscribed to ExceptionReporter from SafeCrashCollector.");
            reporter.ExceptionReporting -= CollectFromReporter;
            reporter.ExceptionReporting += CollectFromReporter;
        }

        /// <summary>
        /// Exceptions that arrive through a reporter are marked as custom.
        /// </summary>
        private void CollectFromReporter(System.Exception e)
        {
            Log.Info($"Collected exception from ExceptionReporter. \r\n {e}");
            Collect(e, true);
        }

        /// <summary>
        /// isDirectSending chooses between an immediate send and saving to files; an exception from
        /// either path goes to InternalExceptionOccured.
        /// </summary>
        public void Collect(System.Exception e, bool isCustom, bool isDirectSending = false)
        {
            try {
                if (isDirectSending) {
                    Log.Info("Direct sending of exception.");
                    DirectSend(e, isCustom);
                } else {
                    Log.Info("Saving exception to file.");
                    SaveToFile(e, isCustom);
                }
            }
            catch(System.Exception ex)
            {
                OnInternalExceptionOccured(ex);
            }
        }

        /// <summary>
        /// Builds the stack-trace text and description on the calling thread, then sends on the
        /// thread pool without waiting, so Collect returns before the send finishes.
        /// </summary>
        private void DirectSend(System.Exception e, bool isCustom)
        {
            string stackTrace;
            using (var sw = new StringWriter()) {
                WriteStackTrace(sw, e, isCustom);
                stackTrace = sw.ToString();
            }
            var description = CanSendDescription() ? GetDescription(e) : null;
            Task.Run(() => SendWithFallback(stackTrace, description, Sender, e, isCustom));
        }

        /// <summary>
        /// A false result and an exception from the sender both lead to SaveToFile, so the crash is
        /// kept for the normal path; nothing awaits this task, so a failure there is reported as an
        /// internal exception.
        /// </summary>
        private async Task SendWithFallback(string stackTrace, string description, ICrashSender sender, System.Exception e, bool isCustom)
        {
            var sent = false;
            try {
                sent = await sender.Send(stackTrace, description, _userId);
            }
            catch (System.Exception exc) {
                Log.Warn("While sending was thrown exception:", exc);
            }
            if (!sent) {
                Log.Warn("CrashCollector direct send failed. Trying to send with normal workflow.");
                try {
                    SaveToFile(e, isCustom);
                }
                catch (System.Exception exc) {
                    OnInternalExceptionOccured(exc);
                }
            }
        }

        private void SaveToFile(System.Exception e, bool isCustom)
        {
            var crashId = Guid.NewGuid();

            // Failures writing the stack-trace and platform-info files reach Collect; the user,
            // contact and description files are optional and go through WriteContentSafe.
            using (var stream = _storage.OpenWrite(string.Format(StackTraceFileFormat, crashId)))
            {
                using (var streamWriter = new StreamWriter(stream))
                {
                    WriteStackTrace(streamWriter, e, isCustom);
                }
            }

            using (var stream = _storage.OpenWrite(string.Format(PlatformInfoFileFormat, crashId)))
            {
                using (var streamWriter = new StreamWriter(stream))
                {
                    _platformInfoWriter.Write(streamWriter);
                }
            }

            WriteContentSafe(string.Format(UserFileFormat, crashId), _userId);
            WriteContentSafe(string.Format(ContactFileFormat, crashId), _contact);

            if (CanSendDescription())
            {
                var description = GetDescription(e);
                WriteContentSafe(string.Format(DescriptionFileFormat, crashId), description);
            }
        }

        /// <summary>
        /// Returns the loader's text, or null when the loader throws; callers check
        /// CanSendDescription first.
        /// </summary>
        public string GetDescription(System.Exception e)
        {
            try
            {
                return _descriptionLoader(e);
            }
            catch (System.Exception exc)
            {
                OnInternalExceptionOccured(exc);
            }

            return null;
        }

        /// <summary>
        /// Layout: a blank line, the three CrashParameters lines, another blank line, then the
        /// exception as the current ExceptionWriter formats it.
        /// </summary>
        public void WriteStackTrace(TextWriter destination, System.Exception e, bool isCustom)
        {
            destination.WriteLine();
            destination.WriteLine(GetCrashParameters(isCustom).ToString());
            destination.WriteLine();
            _exceptionWriter.Write(e, destination);
        }

        /// <summary>
        /// Returns LastCrashParameters itself when it is set, so a Custom type set here stays on
        /// that object for later reports.
        /// </summary>
        private CrashParameters GetCrashParameters(bool isCustom)
        {
            var crashParams = LastCrashParameters ?? new CrashParameters();
            if (isCustom) {
                crashParams.Type = HandledType.Custom;
            }
            var threadType = _threadTypeReader();
            crashParams.ThreadType = threadType;

            return crashParams;
        }

        public string[] GetCrashIds()
        {
            return _storage.GetFileNames(StackTraceFilePattern);
        }

        /// <summary>
        /// Deletes the stack-trace file first, so the crash no longer matches the stack-trace
        /// pattern even if a later delete throws; any exception is reported, not thrown.
        /// </summary>
        public void DeleteCrash(string crashId)
        {
            var stackFile = string.Format(StackTraceFileFormat, crashId);
            var descriptionFile = string.Format(DescriptionFileFormat, crashId);
            var userFile = string.Format(UserFileFormat, crashId);
            var contactFile = string.Format(ContactFileFormat, crashId);
            var platformInfoFile = string.Format(PlatformInfoFileFormat, crashId);

            try
            {
                _storage.Delete(stackFile);
                _storage.Delete(descriptionFile);
                _storage.Delete(userFile);
                _storage.Delete(contactFile);
                _storage.Delete(platformInfoFile);
            }
            catch (System.Exception ex)
            {
                OnInternalExceptionOccured(ex);
            }
        }

        /// <summary>
        /// A missing file gives a null field. A read error on the platform-info or stack-trace file
        /// deletes the whole crash and returns null, while an error on an optional file only nulls
        /// that field.
        /// </summary>
        public Crash GetCrash(string crashId)
        {
            var platformInfoFile = string.Format(PlatformInfoFileFormat, crashId);
            var stackFile = string.Format(StackTraceFileFormat, crashId);
            var descriptionFile = string.Format(DescriptionFileFormat, crashId);
            var userFile = string.Format(UserFileFormat, crashId);
            var contactFile = string.Format(ContactFileFormat, crashId);

            try
            {
                return new Crash
                {
                    PlatformInfo = ReadFileContent(platformInfoFile),
                    StackTrace = ReadFileContent(stackFile),
                    Description = ReadFileContentSafe(descriptionFile),
                    UserId = ReadFileContentSafe(userFile),
                    Contact = ReadFileContentSafe(contactFile)
                };
            }
            catch (System.Exception e)
            {
                OnInternalExceptionOccured(e);
                DeleteCrash(crashId);
                return null;
            }
        }

        protected virtual bool CanSendDescription()
        {
            return _descriptionLoader != null;
        }

        /// <summary>
        /// Null or empty content writes no file at all; write errors are reported, not thrown.
        /// </summary>
        protected void WriteContentSafe(string fileName, string content)
        {
            try
            {
                if (!string.IsNullOrEmpty(content))
                {
                    using (var stream = _storage.OpenWrite(fileName))
                    {
                        using (var streamWriter = new StreamWriter(stream))
                        {
                            streamWriter.Write(content);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                OnInternalExceptionOccured(e);
            }
        }

        /// <summary>
        /// Returns null when the file doesn't exist; read errors propagate to the caller.
        /// </summary>
        private string ReadFileContent(string fileName)
        {
            if (_storage.Exists(fileName))
            {
                using (var stream = _storage.OpenRead(fileName))
                {
                    using (var streamReader = new StreamReader(stream))
                    {
                        return streamReader.ReadToEnd();
                    }
                }
            }
            return null;
        }

        private string ReadFileContentSafe(string fileName)
        {
            try
            {
                return ReadFileContent(fileName);
            }
            catch (System.Exception e)
            {
                OnInternalExceptionOccured(e);
                return null;
            }
        }

        protected void OnInternalExceptionOccured(System.Exception e)
        {
            InternalExceptionOccured(e);
        }
    }
}

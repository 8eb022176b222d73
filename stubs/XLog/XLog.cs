// Stand-in for the XLog logging library: loggers, levels, entries, targets and the log manager. Entries go
// to the targets configured for their level; before LogManager.Init they are kept and written on Init.
using System;
using System.Collections.Generic;
using System.Linq;
using XLog.Formatters;

namespace XLog
{
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
        /// <summary>As Debug (126's machine 502 logs at it).</summary>
        DEBUG = Debug,
        /// <summary>As Info (125's time machine popup logs at it).</summary>
        INFO = Info,
        /// <summary>As Info (125's team social bonus logs its steps at it).</summary>
        Log = Info,
        /// <summary>As Error (125/BoosterBonusEpisodes2 logs failed payment and bonus calls at it).</summary>
        Severe = Error
    }

    public class Entry
    {
        public Entry(LogLevel level, string tag, int category, string message, Exception exception)
        {
            Level = level;
            Tag = tag;
            Category = category;
            Message = message;
            Exception = exception;
            TimeStamp = DateTime.Now;
        }

        public LogLevel Level { get; }
        public string Tag { get; }
        public int Category { get; }
        public string Message { get; }
        public Exception Exception { get; }
        public DateTime TimeStamp { get; }
    }

    public abstract class Target
    {
        protected Target(IFormatter formatter)
        {
            Formatter = formatter;
        }

        public IFormatter Formatter { get; }

        public abstract void Write(string content);

        public virtual void Write(Entry entry, IFormatter formatter) => Write((Formatter ?? formatter).Format(entry));

        public virtual void Flush() { }
    }

    public interface ILogStorage
    {
        byte[][] GetLastLogs(int count);
    }

    public class LogConfig
    {
        private readonly List<Tuple<LogLevel, LogLevel, Target>> _targets = new List<Tuple<LogLevel, LogLevel, Target>>();

        public LogConfig(IFormatter formatter, Categories.LogCategoryRegistrar categoryRegistrar)
        {
            Formatter = formatter;
            CategoryRegistrar = categoryRegistrar;
        }

        public IFormatter Formatter { get; }
        public Categories.LogCategoryRegistrar CategoryRegistrar { get; }
        public bool IsEnabled { get; set; }

        public void AddTarget(LogLevel minLevel, LogLevel maxLevel, Target target)
        {
            lock (_targets)
                _targets.Add(Tuple.Create(minLevel, maxLevel, target));
        }

        internal Target[] TargetsFor(LogLevel level)
        {
            lock (_targets)
                return _targets.Where(t => t.Item1 <= level && level <= t.Item2).Select(t => t.Item3).ToArray();
        }

        internal Target[] AllTargets()
        {
            lock (_targets)
                return _targets.Select(t => t.Item3).Distinct().ToArray();
        }
    }

    public class LogManager
    {
        private readonly List<Entry> _pending = new List<Entry>();

        public static LogManager Default { get; } = new LogManager();

        public LogConfig Config { get; private set; }

        public static void Init(LogConfig config)
        {
            Entry[] pending;
            lock (Default._pending)
            {
                Default.Config = config;
                pending = Default._pending.ToArray();
                Default._pending.Clear();
            }
            foreach (var entry in pending)
                Default.Write(entry);
        }

        public Logger GetLogger(string tag) => new Logger(this, tag);

        /// <summary>A logger tagged with the type's name.</summary>
        public Logger GetLogger<T>() => GetLogger(typeof(T).Name);

        /// <summary>A logger tagged with the calling class's name.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Logger GetLogger() => GetLogger(new System.Diagnostics.StackFrame(1).GetMethod()?.DeclaringType?.Name ?? "");

        /// <summary>A logger tagged with the tag; the category name is not used by this library's targets.</summary>
        public Logger GetLogger(string tag, string categoryName) => GetLogger(tag);

        internal void Write(Entry entry)
        {
            var config = Config;
            if (config == null)
            {
                lock (_pending)
                {
                    if (Config == null)
                    {
                        _pending.Add(entry);
                        return;
                    }
                }
                config = Config;
            }
            if (!config.IsEnabled)
                return;
            foreach (var target in config.TargetsFor(entry.Level))
                target.Write(entry, config.Formatter);
        }

        /// <summary>Whether an entry of the level would be written now (logging on and a target taking the level).</summary>
        internal bool IsEnabled(LogLevel level)
        {
            var config = Config;
            return config != null && config.IsEnabled && config.TargetsFor(level).Length > 0;
        }

        public void Flush()
        {
            foreach (var target in Config?.AllTargets() ?? new Target[0])
                target.Flush();
        }
    }

    public class Logger
    {
        private readonly LogManager _manager;

        internal Logger(LogManager manager, string tag)
        {
            _manager = manager;
            Tag = tag;
        }

        public string Tag { get; }

        /// <summary>Whether an entry of the level would be written (callers skip building costly messages otherwise).</summary>
        public bool IsEnabled(LogLevel level) => _manager.IsEnabled(level);

        public void Trace(string message, Exception e = null) => Write(LogLevel.Trace, 0, message, e);
        public void Debug(string message, Exception e = null) => Write(LogLevel.Debug, 0, message, e);
        public void Info(string message, Exception e = null) => Write(LogLevel.Info, 0, message, e);
        /// <summary>Logs the calling member's name (004's AndroidFacebookApi calls Log.Info() on entry).</summary>
        public void Info([System.Runtime.CompilerServices.CallerMemberName] string member = null) => Write(LogLevel.Info, 0, member, null);
        public void Warn(string message, Exception e = null) => Write(LogLevel.Warn, 0, message, e);
        public void Error(string message, Exception e = null) => Write(LogLevel.Error, 0, message, e);
        /// <summary>An error message from a format and its values (125/XHunt).</summary>
        public void ErrorFormat(string format, params object[] args) => Error(string.Format(format, args));
        public void Fatal(string message, Exception e = null) => Write(LogLevel.Fatal, 0, message, e);

        /// <summary>A message at the level given.</summary>
        public void Log(LogLevel level, string message, Exception e = null) => Write(level, 0, message, e);
        /// <summary>A message with no level named (502 logs so): at Info.</summary>
        public void Log(string message, LogLevel level = LogLevel.Info) => Write(level, 0, message, null);
        public void Log(LogLevel level, SF.Common.Logging.LogCategory category, string message, Exception e = null) => Write(level, (int)category, message, e);

        public void Trace(int category, string message, Exception e = null) => Write(LogLevel.Trace, category, message, e);
        public void Debug(int category, string message, Exception e = null) => Write(LogLevel.Debug, category, message, e);
        public void Info(int category, string message, Exception e = null) => Write(LogLevel.Info, category, message, e);
        public void Warn(int category, string message, Exception e = null) => Write(LogLevel.Warn, category, message, e);
        public void Error(int category, string message, Exception e = null) => Write(LogLevel.Error, category, message, e);
        public void Fatal(int category, string message, Exception e = null) => Write(LogLevel.Fatal, category, message, e);

        public void Trace(SF.Common.Logging.LogCategory category, string message, Exception e = null) => Write(LogLevel.Trace, (int)category, message, e);
        public void Debug(SF.Common.Logging.LogCategory category, string message, Exception e = null) => Write(LogLevel.Debug, (int)category, message, e);
        public void Info(SF.Common.Logging.LogCategory category, string message, Exception e = null) => Write(LogLevel.Info, (int)category, message, e);
        public void Warn(SF.Common.Logging.LogCategory category, string message, Exception e = null) => Write(LogLevel.Warn, (int)category, message, e);
        public void Error(SF.Common.Logging.LogCategory category, string message, Exception e = null) => Write(LogLevel.Error, (int)category, message, e);
        public void Fatal(SF.Common.Logging.LogCategory category, string message, Exception e = null) => Write(LogLevel.Fatal, (int)category, message, e);

        private void Write(LogLevel level, int category, string message, Exception e) =>
            _manager.Write(new Entry(level, Tag, category, message, e));
    }
}

namespace XLog.Categories
{
    public class LogCategoryRegistrar
    {
        private readonly Dictionary<int, string> _names = new Dictionary<int, string>();

        public void Register(int category, string name) => _names[category] = name;

        public string GetName(int category) => _names.TryGetValue(category, out var name) ? name : null;
    }
}

namespace XLog.Formatters
{
    public interface IFormatter
    {
        string Format(Entry entry);
    }

    public enum LineEnding
    {
        UnixLineEnding,
        WindowsLineEnding
    }

    public interface ICategoryFormatter
    {
        string Format(int category);
    }

    public class DefaultCategoryFormatter : ICategoryFormatter
    {
        private readonly Categories.LogCategoryRegistrar _registrar;

        public DefaultCategoryFormatter(Categories.LogCategoryRegistrar registrar)
        {
            _registrar = registrar;
        }

        public string Format(int category) => category == 0 ? null : _registrar.GetName(category) ?? category.ToString();
    }

    public class LineFormatter : IFormatter
    {
        private readonly ICategoryFormatter _categoryFormatter;
        private readonly bool _writeException;
        private readonly string _newLine;

        public LineFormatter(ICategoryFormatter categoryFormatter, bool writeException, LineEnding lineEnding)
        {
            _categoryFormatter = categoryFormatter;
            _writeException = writeException;
            _newLine = lineEnding == LineEnding.UnixLineEnding ? "\n" : "\r\n";
        }

        public string Format(Entry entry)
        {
            var category = _categoryFormatter.Format(entry.Category);
            var line = $"{entry.TimeStamp:HH:mm:ss.fff} {entry.Level.ToString().ToUpperInvariant()} {entry.Tag}{(category == null ? "" : " [" + category + "]")}: {entry.Message}";
            if (_writeException && entry.Exception != null)
                line += _newLine + entry.Exception;
            return line + _newLine;
        }
    }
}

namespace XLog.NET.Targets
{
    /// <summary>Keeps the last written text, up to a size in characters.</summary>
    public class InMemoryBufferTarget : Target, ILogStorage
    {
        private readonly int _size;
        private readonly System.Text.StringBuilder _buffer = new System.Text.StringBuilder();

        public InMemoryBufferTarget(int size) : base(null)
        {
            _size = size;
        }

        public override void Write(string content)
        {
            lock (_buffer)
            {
                _buffer.Append(content);
                if (_buffer.Length > _size)
                    _buffer.Remove(0, _buffer.Length - _size);
            }
        }

        public string GetContents()
        {
            lock (_buffer)
                return _buffer.ToString();
        }

        public byte[][] GetLastLogs(int count) => new[] { System.Text.Encoding.UTF8.GetBytes(GetContents()) };
    }

    /// <summary>Writes each entry to the console.</summary>
    public class ConsoleTarget : Target
    {
        public ConsoleTarget() : base(null) { }

        public override void Write(string content) => Console.Write(content);
    }
}

namespace XLog.Android.Targets
{
    /// <summary>Writes each entry to logcat under one tag.</summary>
    public class LogcatTarget : Target
    {
        private readonly string _tag;

        public LogcatTarget(IFormatter formatter, string tag) : base(formatter)
        {
            _tag = tag;
        }

        public override void Write(string content) => global::Android.Util.Log.Info(_tag, content.TrimEnd('\n', '\r'));
    }
}

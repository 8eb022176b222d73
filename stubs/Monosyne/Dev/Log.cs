// Stand-in for the Monosyne engine's developer log: the engine's own messages go to the handler the app sets.
namespace Monosyne.Dev
{
    public interface ILogOuput
    {
        void WriteLine(string format, params object[] args);
    }

    public class DefaultLogHandler
    {
        private readonly ILogOuput _output;

        public DefaultLogHandler(ILogOuput output)
        {
            _output = output;
        }

        public void Write(string format, params object[] args) => _output.WriteLine(format, args);
    }

    public static class Log
    {
        public static DefaultLogHandler Handler { get; set; }

        /// <summary>An engine error message, through the handler the app set (nothing is written before it is set).</summary>
        public static void Error(string message) => Handler?.Write("ERROR {0}", message);

        /// <summary>An engine information message, through the handler the app set.</summary>
        public static void Info(string message) => Handler?.Write("INFO {0}", message);

        /// <summary>An engine information message made of a format and its values.</summary>
        public static void Info(string format, params object[] args) => Handler?.Write("INFO " + format, args);

        public static void Warning(string message) => Handler?.Write("WARNING {0}", message);

        /// <summary>An engine debug message, through the handler the app set.</summary>
        public static void Debug(string message) => Handler?.Write("DEBUG {0}", message);
    }
}

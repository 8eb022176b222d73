/*
 * Writes development-only machine log entries. The data dump is added only when trace logging is
 * enabled.
 */
using XLog;
using ApiCommunication.Utils;
using SF.Common.Logging;
using System.Diagnostics;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public static class LoggingUtils
    {
        /// <summary>
        /// Calls to this method, including evaluation of their arguments, are removed unless
        /// DEV_BUILD is defined.
        /// </summary>
        [Conditional("DEV_BUILD")]
        public static void WriteToLog(Logger log, string logText, object data = null)
        {
            if (log.IsEnabled(LogLevel.Trace))
            {
                log.Trace(LogCategory.Machine, logText + ((data != null) ? $", Data: {System.Environment.NewLine}{ObjectDumper.Dump(data)}" : string.Empty));
            }
            else
            {
                // Below trace level the data object is neither dumped nor logged.
                log.Debug(LogCategory.Machine, logText);
            }
        }
    }
}

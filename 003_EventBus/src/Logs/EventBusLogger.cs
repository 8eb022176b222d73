/*
 * Wraps an XLog logger with a level fixed per topic at construction, so each call is forwarded
 * only when its level is enabled for that topic.
 */
using System;
using XLog;

namespace EventBus.Logs
{
    public class EventBusLogger
    {
        private readonly Logger _log;
        private readonly LogLevel _logLevel;

        public EventBusLogger(LogsConfiguration configuration, string topic, Logger logger)
        {
            _logLevel = configuration.GetForTopic(topic);
            _log = logger;
        }

        public void Trace(string message, Exception e = null)
        {
            if (IsEnabled(LogLevel.Trace))
            {
                _log.Trace(message, e);
            }
        }

        public void Error(string message, Exception e = null)
        {
            if (IsEnabled(LogLevel.Error))
            {
                _log.Error(message, e);
            }
        }

        public void Warn(string message, Exception e = null)
        {
            if (IsEnabled(LogLevel.Warn))
            {
                _log.Warn(message, e);
            }
        }

        public void Info(string message, Exception e = null)
        {
            if (IsEnabled(LogLevel.Info))
            {
                _log.Info(message, e);
            }
        }

        public void Debug(string message, Exception e = null)
        {
            if (IsEnabled(LogLevel.Debug))
            {
                _log.Debug(message, e);
            }
        }

        /// <summary>
        /// A message passes when the configured level is greater than or equal to the message's
        /// level in LogLevel's enum order; the configured level never changes after construction.
        /// </summary>
        private bool IsEnabled(LogLevel level)
        {
            return _logLevel >= level;
        }
    }
}

/*
 * Stores per-topic log levels in a lock-guarded dictionary, and a topic with no entry gets
 * DefaultLogLevel, Info. EventBusService reads the level only when it first creates a topic's bus.
 */
using System.Collections.Generic;

namespace EventBus.Logs
{
    public class LogsConfiguration
    {
        public const LogLevel DefaultLogLevel = LogLevel.Info;

        private readonly Dictionary<string, LogLevel> _logLevelsConfig = new Dictionary<string, LogLevel>();
        private readonly object _lock = new object();

        public void SetForTopic(string topic, LogLevel logLevel)
        {
            lock (_lock)
            {
                _logLevelsConfig[topic] = logLevel;
            }
        }

        public LogLevel GetForTopic(string topic)
        {
            lock (_lock)
            {
                return _logLevelsConfig.ContainsKey(topic) ? _logLevelsConfig[topic] : DefaultLogLevel;
            }
        }
    }
}

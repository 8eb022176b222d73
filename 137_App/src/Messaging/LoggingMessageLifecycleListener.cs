/*
 * Turns each lifecycle callback into one log line that carries the message text, with a prefix
 * that names the step.
 */
using System;
using XLog;

namespace Messaging
{
    /// <summary>Writes each step of a pushed message to the log.</summary>
    public class LoggingMessageLifecycleListener : IMessageLifecycleListener
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("Messaging");

        public void OnMessageParsedSuccessfully(string message, bool replayed)
        {
            Log.Debug((replayed ? "Parsed replayed message: " : "Parsed message: ") + message);
        }

        public void OnMessageFailedToParse(string message, bool replayed, Exception exception)
        {
            // Parse failures are logged as errors together with their exception; replayed and
            // fresh messages differ only in the prefix.
            Log.Error((replayed ? "Can't parse replayed message: " : "Can't parse message: ") + message, exception);
        }

        public void OnMessagePassedToSubscriber(string message)
        {
            Log.Debug("Passed to a subscriber: " + message);
        }

        public void OnMessageAcknowledgeAttempt(string message, bool acknowledged)
        {
            // Both outcomes of an acknowledgement attempt are logged at Info level.
            Log.Info((acknowledged ? "Acknowledged: " : "Not acknowledged: ") + message);
        }
    }
}

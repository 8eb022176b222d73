// Stand-in for the messaging library's listener of a message's steps (parsed, passed on, acknowledged).
using System;

namespace Messaging
{
    public interface IMessageLifecycleListener
    {
        void OnMessageParsedSuccessfully(string message, bool replayed);

        void OnMessageFailedToParse(string message, bool replayed, Exception exception);

        void OnMessagePassedToSubscriber(string message);

        void OnMessageAcknowledgeAttempt(string message, bool acknowledged);
    }
}

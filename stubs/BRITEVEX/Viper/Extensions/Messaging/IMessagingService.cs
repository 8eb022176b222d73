// Stand-in for the framework's messaging service contract (BRITEVEX.Viper.Extensions.Messaging.IMessagingService): typed
// subscriptions to server-pushed messages, unsubscribed by disposing the returned handle.
using System;
using Messaging;

namespace BRITEVEX.Viper.Extensions.Messaging
{
    public interface IMessagingService
    {
        IDisposable Subscribe<TPayload>(Func<TPayload, bool> handler, string messageType,
            MessageReplayMode replayMode = MessageReplayMode.NoReplay);
    }
}

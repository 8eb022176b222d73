// Stand-in for the messaging library's messenger contract: keyed subscriptions to server-pushed messages.
using System;
using System.Threading.Tasks;

namespace Messaging
{
    public interface IMessenger : IDisposable
    {
        /// <summary>
        /// The handler gets each message of the kind; returning true marks it handled (and acknowledged).
        /// The token's Dispose unsubscribes the handler. With no replay mode, only messages from now on are given.
        /// </summary>
        Task<IDisposable> Subscribe<TPayload>(Func<Message<TPayload>, Task<bool>> asyncHandler, string subscriptionKey,
            MessageReplayMode replayMode = MessageReplayMode.NoReplay);

        void Unsubscribe<TPayload>(Func<Message<TPayload>, Task<bool>> asyncHandler);
    }
}

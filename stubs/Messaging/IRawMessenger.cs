// Stand-in for the messaging library's transport-side messenger contract: raw messages as they arrive.
using System;
using System.Threading.Tasks;

namespace Messaging
{
    public interface IRawMessenger<TRawMessage>
    {
        /// <summary>The handler returns whether it handled the message.</summary>
        Task Subscribe(Func<TRawMessage, Task<bool>> handler, MessageReplayMode replayMode);

        void Unsubscribe(Func<TRawMessage, Task<bool>> handler);
    }
}

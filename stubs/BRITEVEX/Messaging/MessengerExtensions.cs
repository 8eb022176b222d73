// Stand-in for the game framework's messenger extensions: subscribing by message type with a handler that
// handles every message it is given (or those a filter lets through).
using System;
using System.Threading.Tasks;
using Messaging;

namespace BRITEVEX.Messaging
{
    public static class MessengerExtensions
    {
        /// <summary>
        /// A message is handled (and so acknowledged) once the handler's task completes.
        /// </summary>
        /// <remarks>receiveMode: the replay mode by the name 502 gives it (it wins over replayMode when given).</remarks>
        public static Task<IDisposable> Subscribe<TPayload>(this IMessenger messenger, string messageType,
            Func<Message<TPayload>, Task> handler, MessageReplayMode replayMode = MessageReplayMode.ReplayAll, MessageReplayMode? receiveMode = null)
        {
            return messenger.Subscribe<TPayload>(async message =>
            {
                await handler(message);
                return true;
            }, messageType, receiveMode ?? replayMode);
        }

        /// <summary>The handler first, as some subscribers give it; its answer marks a message handled.</summary>
        public static Task<IDisposable> Subscribe<TPayload>(this IMessenger messenger, Func<Message<TPayload>, Task<bool>> handler,
            string messageType, MessageReplayMode replayMode = MessageReplayMode.ReplayAll)
        {
            return messenger.Subscribe(handler, messageType, replayMode);
        }

        /// <summary>
        /// As the first, for the messages the filter lets through (none is filtered out when it is null); a message the
        /// filter turns down is left unhandled, for other subscribers.
        /// </summary>
        public static Task<IDisposable> Subscribe<TPayload>(this IMessenger messenger, string messageType,
            Func<Message<TPayload>, Task> handler, Predicate<Message<TPayload>> messagePredicate, MessageReplayMode replayMode = MessageReplayMode.ReplayAll)
        {
            return messenger.Subscribe<TPayload>(async message =>
            {
                if (messagePredicate != null && !messagePredicate(message))
                    return false;
                await handler(message);
                return true;
            }, messageType, replayMode);
        }

        /// <summary>As the one above, the replay mode before the filter (as 125/CasinoBonusBL names them).</summary>
        public static Task<IDisposable> Subscribe<TPayload>(this IMessenger messenger, string messageType,
            Func<Message<TPayload>, Task> handler, MessageReplayMode replayMode, Predicate<Message<TPayload>> filter)
        {
            return Subscribe(messenger, messageType, handler, filter, replayMode);
        }

        /// <summary>For messages with no payload: the handler is told only that one came.</summary>
        public static Task<IDisposable> SubscribeEmptyMessage(this IMessenger messenger, string messageType, Func<Task> handler,
            MessageReplayMode replayMode = MessageReplayMode.ReplayAll)
        {
            return messenger.Subscribe<object>(messageType, message => handler(), replayMode);
        }
    }
}

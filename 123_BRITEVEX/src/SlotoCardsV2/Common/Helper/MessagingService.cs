/*
 * Adapts the platform messaging service to this module's IMessagingService. Connection events and
 * state pass straight through, and Subscribe wraps each handler in a Subscription. A Subscription
 * registers with the messenger as soon as it is built, without waiting, and keeps the returned
 * registration so that Dispose can release it. Each incoming message is handed to the thread
 * environment, which runs the caller's handler with the payload and reports its bool result, or
 * its exception, through a task that the messenger awaits.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Threading;
using BRITEVEX.Messaging;

namespace BRITEVEX.SlotoCardsV2.Common.Helper
{
    public class MessagingService : IMessagingService
    {
        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly global::Messaging.IMessenger _messenger;
        private readonly IThreadEnvironment _environment;

        public MessagingService(ISlotomaniaMessagingService messagingService, IThreadEnvironment environment)
        {
            _messagingService = messagingService;
            // The messenger is read once here, and every subscription created later uses this same
            // instance.
            _messenger = messagingService.Messenger;
            _environment = environment;
        }

        #region Implementation of IMessagingService

        public event Action Connected
        {
            // Handlers are attached to the wrapped service itself, so removing one needs the same
            // delegate that was added.
            add => _messagingService.Connected += value;
            remove => _messagingService.Connected -= value;
        }

        public event Action<global::Messaging.MessagingDisconnectedEventArgs> Disconnected
        {
            add => _messagingService.Disconnected += value;
            remove => _messagingService.Disconnected -= value;
        }

        public bool IsConnected => _messagingService.IsConnected;

        public IDisposable Subscribe<TPayload>(Func<TPayload, bool> handler, string messageType, global::Messaging.MessageReplayMode replayMode = global::Messaging.MessageReplayMode.None)
        {
            return new Subscription<TPayload>(_messenger, _environment, handler, messageType, replayMode);
        }

        private class Subscription<TPayload> : IDisposable
        {
            private readonly global::Messaging.IMessenger _messenger;
            private readonly Func<TPayload, bool> _handler;
            private readonly IThreadEnvironment _environment;
            private readonly Func<global::Messaging.Message<TPayload>, Task<bool>> _internalHandler;
            private IDisposable _internalSub;

            public Subscription(global::Messaging.IMessenger messenger,
                                IThreadEnvironment environment,
                                Func<TPayload, bool> handler,
                                string message,
                                global::Messaging.MessageReplayMode replayMode)
            {
                _messenger = messenger;
                _environment = environment;
                _handler = handler;
                // Kept in a field so the messenger receives one delegate instance for the whole
                // life of the subscription.
                _internalHandler = MessengerHandler;

                Subscribe(message, replayMode);
            }

            #region Implementation of IDisposable

            public void Dispose()
            {
                _internalSub?.Dispose();
            }

            #endregion


            /// <summary>
            /// The constructor cannot await this async void call, so _internalSub is null until the
            /// messenger's Subscribe completes, and until then Dispose has nothing to release.
            /// </summary>
            private async void Subscribe(string message, global::Messaging.MessageReplayMode replayMode)
            {
                _internalSub = await _messenger.Subscribe(_internalHandler, message, replayMode);
            }

            private Task<bool> MessengerHandler(global::Messaging.Message<TPayload> message)
            {
                var t = new TaskCompletionSource<bool>();
                // The handler runs inside the marshalled callback rather than on the messenger's
                // calling thread. The completion source is passed in as state and is finished
                // there with the handler's result or exception.
                _environment.MarshalAsync(tcs =>
                {
                    try
                    {
                        bool retVal = _handler(message.Payload);
                        tcs.SetResult(retVal);
                    }
                    catch (Exception e)
                    {
                        tcs.SetException(e);
                    }
                }, t);

                return t.Task;
            }
        }

        #endregion
    }
}

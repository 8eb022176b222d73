// Stand-in for the framework's messaging service (BRITEVEX.Viper.Extensions.Messaging.MessagingService): subscribes the
// handler to the program's messenger and hands each message's payload to it on the thread environment.
using System;
using System.Threading.Tasks;
using BRITEVEX.Messaging;
using Messaging;
using Monosyne.Threading;

namespace BRITEVEX.Viper.Extensions.Messaging
{
    public class MessagingService : IMessagingService
    {
        private readonly IMessenger _messenger;
        private readonly IThreadEnvironment _environment;

        public MessagingService(ISlotomaniaMessagingService messagingService, IThreadEnvironment environment)
        {
            _messenger = messagingService.Messenger;
            _environment = environment;
        }

        public IDisposable Subscribe<TPayload>(Func<TPayload, bool> handler, string messageType,
            MessageReplayMode replayMode = MessageReplayMode.NoReplay)
        {
            return new Subscription<TPayload>(_messenger, _environment, handler, messageType, replayMode);
        }

        private class Subscription<TPayload> : IDisposable
        {
            private readonly Task<IDisposable> _subscribing;
            private bool _disposed;

            public Subscription(IMessenger messenger, IThreadEnvironment environment, Func<TPayload, bool> handler,
                string messageType, MessageReplayMode replayMode)
            {
                _subscribing = messenger.Subscribe<TPayload>(message =>
                {
                    var handled = false;
                    return environment.MarshalAsync(() => handled = handler(message.Payload)).ContinueWith(t => handled);
                }, messageType, replayMode);
            }

            public void Dispose()
            {
                if (_disposed)
                    return;
                _disposed = true;
                _subscribing.ContinueWith(t => t.Result?.Dispose(), TaskContinuationOptions.OnlyOnRanToCompletion);
            }
        }
    }
}

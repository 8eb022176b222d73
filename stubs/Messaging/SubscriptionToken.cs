// Stand-in for the messaging library's subscription token: disposing it unsubscribes the handler.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Messaging
{
    public sealed class SubscriptionToken<TPayload> : IDisposable
    {
        private IMessenger _messenger;
        private readonly Func<Message<TPayload>, Task<bool>> _handler;

        public SubscriptionToken(IMessenger messenger, Func<Message<TPayload>, Task<bool>> handler)
        {
            _messenger = messenger;
            _handler = handler;
        }

        public void Dispose()
        {
            Interlocked.Exchange(ref _messenger, null)?.Unsubscribe(_handler);
        }
    }
}

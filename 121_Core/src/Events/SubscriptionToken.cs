/*
 * Disposable handles that remove one handler from an event source when disposed; their
 * constructors are internal, so they are created within this assembly, as the
 * EventSourceExtensions methods do.
 */
using System;

namespace Core.Events
{
    public class SubscriptionToken : IDisposable
    {
        private readonly IEventSource _source;
        private readonly Action _action;

        internal SubscriptionToken(IEventSource source, Action action)
        {
            _source = source;
            _action = action;
        }

        public void Dispose()
        {
            _source.Unsubscribe(_action);
        }
    }

    public class SubscriptionToken<T> : IDisposable
    {
        private readonly IEventSource<T> _source;
        private readonly Action<T> _action;

        internal SubscriptionToken(IEventSource<T> source, Action<T> action)
        {
            _source = source;
            _action = action;
        }

        public void Dispose()
        {
            _source.Unsubscribe(_action);
        }
    }
}

/*
 * Multicast event wrappers with and without a payload, plus extension methods that subscribe a
 * handler and return a way to undo it: either a SubscriptionToken to dispose, or a
 * CancellationToken whose cancellation unsubscribes. The replay variants, for
 * HistoricalEventSource, also deliver earlier raises to the new handler when it subscribes.
 */
using System;

namespace Core.Events
{
    public class EventSource : IEventSource
    {
        private event Action dlg;

        public void Raise()
        {
            // Copying to a local first means that a handler removed on another thread between the
            // check and the call cannot make the call a null dereference.
            var handler = dlg;
            if (handler != null) {
                handler();
            }
        }

        public void Subscribe(Action action)
        {
            dlg += action;
        }

        public void Unsubscribe(Action action)
        {
            dlg -= action;
        }

        /// <summary>
        /// Drops every handler at once; the source can still be subscribed to and raised
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            dlg = null;
        }
    }

    public class EventSource<T> : IEventSource<T>
    {
        private event Action<T> dlg;

        public void Raise(T value)
        {
            var handler = dlg;
            if (handler != null) {
                handler(value);
            }
        }

        public void Subscribe(Action<T> action)
        {
            dlg += action;
        }

        public void Unsubscribe(Action<T> action)
        {
            dlg -= action;
        }

        public void Dispose()
        {
            dlg = null;
        }
    }

    public static class EventSourceExtensions
    {
        /// <summary>
        /// Disposing the returned token removes this handler once; a delegate subscribed twice
        /// needs two disposals, since each removal takes out a single occurrence.
        /// </summary>
        public static SubscriptionToken SubscribeWithToken(this IEventSource source, Action action)
        {
            source.Subscribe(action);
            return new SubscriptionToken(source, action);
        }

        public static SubscriptionToken<T> SubscribeWithToken<T>(this EventSource<T> source, Action<T> action)
        {
            source.Subscribe(action);
            return new SubscriptionToken<T>(source, action);
        }

        public static SubscriptionToken SubscribeWithToken(this HistoricalEventSource source, Action action)
        {
            source.Subscribe(action);
            return new SubscriptionToken(source, action);
        }

        public static SubscriptionToken<T> SubscribeWithToken<T>(this HistoricalEventSource<T> source, Action<T> action)
        {
            source.Subscribe(action);
            return new SubscriptionToken<T>(source, action);
        }

        /// <summary>
        /// Earlier raises are replayed to the handler before the token is returned.
        /// </summary>
        public static SubscriptionToken SubscribeWithReplayWithToken(this HistoricalEventSource source, Action action)
        {
            source.SubscribeWithReplay(action);
            return new SubscriptionToken(source, action);
        }

        public static SubscriptionToken<T> SubscribeWithReplayWithToken<T>(this HistoricalEventSource<T> source, Action<T> action)
        {
            source.SubscribeWithReplay(action);
            return new SubscriptionToken<T>(source, action);
        }

        /// <summary>
        /// Cancelling the token unsubscribes the handler. If the token is already cancelled,
        /// Register runs the removal at once, so the handler is attached and immediately removed; a
        /// token that can never be cancelled leaves it attached.
        /// </summary>
        public static void SubscribeWithCancellation(this EventSource source, Action action, System.Threading.CancellationToken token)
        {
            source.Subscribe(action);
            token.Register(new SubscriptionToken(source, action).Dispose);
        }

        public static void SubscribeWithCancellation<T>(this EventSource<T> source, Action<T> action, System.Threading.CancellationToken token)
        {
            source.Subscribe(action);
            token.Register(new SubscriptionToken<T>(source, action).Dispose);
        }

        public static void SubscribeWithCancellation(this HistoricalEventSource source, Action action, System.Threading.CancellationToken token)
        {
            source.Subscribe(action);
            token.Register(new SubscriptionToken(source, action).Dispose);
        }

        public static void SubscribeWithCancellation<T>(this HistoricalEventSource<T> source, Action<T> action, System.Threading.CancellationToken token)
        {
            source.Subscribe(action);
            token.Register(new SubscriptionToken<T>(source, action).Dispose);
        }

        public static void SubscribeWithReplayWithCancellation(this HistoricalEventSource source, Action action, System.Threading.CancellationToken token)
        {
            source.SubscribeWithReplay(action);
            token.Register(new SubscriptionToken(source, action).Dispose);
        }

        public static void SubscribeWithReplayWithCancellation<T>(this HistoricalEventSource<T> source, Action<T> action, System.Threading.CancellationToken token)
        {
            source.SubscribeWithReplay(action);
            token.Register(new SubscriptionToken<T>(source, action).Dispose);
        }
    }
}

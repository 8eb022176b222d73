// Stand-in for the event bus' subscription-list helper (EventBus.Extensions), written from its callers: the components that
// keep their bus subscriptions in a list dispose them all at once when they stop.
using System;
using System.Collections.Generic;

namespace EventBus.Extensions
{
    public static class SubscriptionListExtensions
    {
        public static void DisposeAll(this List<IDisposable> subscriptions)
        {
            foreach (var subscription in subscriptions)
                subscription?.Dispose();
        }

        /// <summary>The same for subscriptions kept by a key (125/CasinoGuard's widget notifications).</summary>
        public static void DisposeAll<TKey>(this Dictionary<TKey, IDisposable> subscriptions)
        {
            foreach (var subscription in subscriptions.Values)
                subscription?.Dispose();
        }
    }
}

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
    }
}

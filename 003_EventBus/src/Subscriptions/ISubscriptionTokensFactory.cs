/*
 * Contract for creating a typed subscription from an unsubscriber, an event name, a handler and a
 * filter.
 */
using System;

namespace EventBus.Subscriptions
{
    internal interface ISubscriptionTokensFactory
    {
        SubscriptionToken<TData> Create<TData>(IEventBusUnsubscriber unsubscriber, string eventName, Action<TData> handler, Predicate<TData> filter);
    }
}

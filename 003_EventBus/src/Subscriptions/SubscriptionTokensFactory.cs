/*
 * Creates subscription tokens that all share one configuration, while the unsubscriber argument
 * ties each token to the bus that adds it, since EventBusService shares one factory across topics.
 */
using System;

namespace EventBus.Subscriptions
{
    internal class SubscriptionTokensFactory : ISubscriptionTokensFactory
    {
        private readonly IEventBusConfiguration _eventBusConfiguration;
        
        public SubscriptionTokensFactory(IEventBusConfiguration eventBusConfiguration)
        {
            _eventBusConfiguration = eventBusConfiguration;
        }
        
        public SubscriptionToken<TData> Create<TData>(IEventBusUnsubscriber unsubscriber, string eventName,
            Action<TData> handler, Predicate<TData> filter)
        {
            return new SubscriptionToken<TData>(unsubscriber, _eventBusConfiguration, eventName, handler, filter);
        }
    }
}

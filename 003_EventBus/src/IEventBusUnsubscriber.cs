/*
 * Contract for removing a subscription identified by its token.
 */
using EventBus.Subscriptions;

namespace EventBus
{
    internal interface IEventBusUnsubscriber
    {
        void Unsubscribe(ISubscriptionToken subscriptionToken); 
    }
}

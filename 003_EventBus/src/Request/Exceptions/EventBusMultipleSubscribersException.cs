/*
 * Raised by PublishRequest when more than one subscription shares the request's event name;
 * SubscriptionCount holds how many there were.
 */
using System;

namespace EventBus.Request.Exceptions
{
    public class EventBusMultipleSubscribersException : InvalidOperationException
    {
        public readonly int SubscriptionCount;

        public EventBusMultipleSubscribersException(int subscriptionCount) : base("There are more than one subscriber on the eventbus publish request.")
        {
            SubscriptionCount = subscriptionCount;
        }
    }
}

/*
 * EventBus uses these helpers to dispatch. Filter copies into a new array the tokens whose name
 * matches the event and whose type matches by IsEqual, and ProcessAll hands the event to each
 * token in list order.
 */
using System.Collections.Generic;
using EventBus.Events;
using EventBus.Subscriptions;

namespace EventBus.Extensions
{
    internal static class EventBusExtensions
    {
        public static void ProcessAll(this ISubscriptionToken[] tokens, IBusEvent busEvent)
        {
            foreach (var token in tokens)
                token.Handle(busEvent);
        }

        public static ISubscriptionToken[] Filter(this List<ISubscriptionToken> subscriptions, IBusEvent busEvent)
        {
            var result = new List<ISubscriptionToken>();
            foreach (var token in subscriptions)
            {
                if (busEvent.Name == token.Name && busEvent.Type.IsEqual(token.Type))
                    result.Add(token);
            }
            return result.ToArray();
        }
    }
}

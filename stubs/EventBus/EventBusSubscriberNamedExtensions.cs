// Stand-in for the event bus's subscription under the argument names some callers give (tag: the topic,
// processingMethod: the handler), as IEventBusSubscriber.Subscribe.
using System;

namespace EventBus
{
    public static class EventBusSubscriberNamedExtensions
    {
        public static IDisposable Subscribe<TData>(this IEventBusSubscriber subscriber, string tag, string eventName, Action<TData> processingMethod) =>
            subscriber.Subscribe(tag, eventName, processingMethod);
    }
}

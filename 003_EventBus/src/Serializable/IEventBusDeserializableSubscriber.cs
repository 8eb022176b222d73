/*
 * Contract for subscribing to events whose data is rebuilt into a new TData through
 * IFastDeserializable, with an optional filter.
 */
using System;
using EventBus.Events.Data;

namespace EventBus.Serializable
{
    public interface IEventBusDeserializableSubscriber
    {
        IDisposable SubscribeDeserializableData<TData>(string topic, string eventName, Action<TData> handler, Predicate<TData> filter = null) where TData: IFastDeserializable, new();
    }
}

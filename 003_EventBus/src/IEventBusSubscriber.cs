/*
 * Subscriber contract that combines typed subscriptions with an optional filter and deserializing
 * and request subscriptions, each returning an IDisposable.
 */
using System;
using EventBus.Request.Subscribe;
using EventBus.Serializable;

namespace EventBus
{ 
    public interface IEventBusSubscriber : IEventBusDeserializableSubscriber, IEventBusRequestSubscriber
    {
        IDisposable Subscribe<TData>(string topic, string eventName, Action<TData> handler, Predicate<TData> filter = null);
    }
}

/*
 * Publisher contract that combines plain typed publishing with serialized and request publishing.
 */
using EventBus.Request.Publish;
using EventBus.Serializable;

namespace EventBus
{
    public interface IEventBusPublisher : IEventBusSerializablePublisher, IEventBusRequestPublisher
    {
        void Publish<TData>(string topic, string eventName, TData data);
    }
}

/*
 * Contract for publishing data that serializes itself into a dictionary.
 */
using EventBus.Events.Data;

namespace EventBus.Serializable
{
    public interface IEventBusSerializablePublisher
    {
        void SerializeAndPublish(string topic, string eventName, IFastSerializable data);
    }
}

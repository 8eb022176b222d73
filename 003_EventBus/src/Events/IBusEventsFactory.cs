/*
 * Contract for creating a bus event from a name and a typed payload.
 */
namespace EventBus.Events
{
    internal interface IBusEventsFactory
    {
        IBusEvent Create<TData>(string eventName, TData data);
    }
}

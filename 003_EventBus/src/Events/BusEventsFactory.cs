/*
 * Builds a BusEvent typed by the call's generic argument from an event name and its payload.
 */
namespace EventBus.Events
{
    internal class BusEventsFactory : IBusEventsFactory
    {
        public IBusEvent Create<TData>(string eventName, TData data)
        {
            return new BusEvent<TData>(eventName, data);
        }
    }
}

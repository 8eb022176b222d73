// Stand-in for the slot event dispatcher's typed payload (BRITEVEX.SlotEventDispatcher.EventData.BaseEventData<T>): an event's
// data holding one value of the given kind.

namespace BRITEVEX.SlotEventDispatcher.EventData
{
    public class BaseEventData<T> : IEventData
    {
        public BaseEventData()
        {
        }

        public BaseEventData(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}

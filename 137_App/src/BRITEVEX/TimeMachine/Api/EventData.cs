// Written from the program's callers: BRITEVEX.TimeMachine.Api.EventData is used here but not held by this program.
// A slot event's data that is one value (the time machine's open event carries how it was triggered).
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.TimeMachine.Api
{
    public partial class EventData<T> : IEventData
    {
        public EventData(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}

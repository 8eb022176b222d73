// Stand-in for the slot event dispatcher's int payload (BRITEVEX.SlotEventDispatcher.EventData.IntEventData): an event's data holding one int.

namespace BRITEVEX.SlotEventDispatcher.EventData
{
    public partial class IntEventData : IEventData
    {
        public IntEventData() { }
        public IntEventData(int value) { Value = value; }
        public virtual int Value { get; set; }
    }
}

// Stand-in written from the program's callers: BRITEVEX.SlotEventDispatcher.EventData.IntEventData is used here but not held by this program.

namespace BRITEVEX.SlotEventDispatcher.EventData
{
    public partial class IntEventData
    {
        public IntEventData() { }
        public IntEventData(int id) { }
        public virtual int Value { get; set; }
    }
}

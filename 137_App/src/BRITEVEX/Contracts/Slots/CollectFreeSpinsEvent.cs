// Stand-in written from the program's callers: BRITEVEX.Contracts.Slots.CollectFreeSpinsEvent is used here but not held by this program.

namespace BRITEVEX.Contracts.Slots
{
    public partial class CollectFreeSpinsEvent
    {
        public virtual int FreeSpinsAmount { get; set; }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game452.Slot.BingoAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game452.Slot
{
    public partial class BingoAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public string SegmentationId { get; set; }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game520.Slot.CoinsGrab.ReelsActionSourceComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinsGrab
{
    public partial class ReelsActionSourceComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}

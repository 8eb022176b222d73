// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorGameFieldsSwitcherComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public partial class SamuraiHonorGameFieldsSwitcherComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}

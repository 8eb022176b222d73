// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MinigameComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class MinigameComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.StubBetRangeComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class StubBetRangeComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}

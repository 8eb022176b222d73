// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Composite.StartBonusCompositeComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    public partial class StartBonusCompositeComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}

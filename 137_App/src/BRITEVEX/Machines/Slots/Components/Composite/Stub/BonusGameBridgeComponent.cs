// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Composite.Stub.BonusGameBridgeComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Composite.Stub
{
    public partial class BonusGameBridgeComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}

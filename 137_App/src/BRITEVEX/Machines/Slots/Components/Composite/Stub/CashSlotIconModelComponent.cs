// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Composite.Stub.CashSlotIconModelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Composite.Stub
{
    public partial class CashSlotIconModelComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}

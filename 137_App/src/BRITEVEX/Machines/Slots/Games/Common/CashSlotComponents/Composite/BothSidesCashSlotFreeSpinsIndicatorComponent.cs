// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite.BothSidesCashSlotFreeSpinsIndicatorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite
{
    public partial class BothSidesCashSlotFreeSpinsIndicatorComponent : global::BRITEVEX.Machines.Slots.Components.FreeSpinsIndicatorComponent
    {
    }
}

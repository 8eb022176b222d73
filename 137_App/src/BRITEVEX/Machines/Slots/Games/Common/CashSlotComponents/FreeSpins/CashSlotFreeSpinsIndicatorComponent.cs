// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins.CashSlotFreeSpinsIndicatorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FreeSpins
{
    public partial class CashSlotFreeSpinsIndicatorComponent : global::BRITEVEX.Machines.Slots.Components.FreeSpinsIndicatorComponent
    {
    }
}

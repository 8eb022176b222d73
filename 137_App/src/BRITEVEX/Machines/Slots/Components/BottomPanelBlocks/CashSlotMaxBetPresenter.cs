// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.CashSlotMaxBetPresenter is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public partial class CashSlotMaxBetPresenter
    {
    }
}

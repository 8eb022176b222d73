// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.SpinBadBottomPanelPresenterFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public partial class SpinBadBottomPanelPresenterFactory
    {
    }
}

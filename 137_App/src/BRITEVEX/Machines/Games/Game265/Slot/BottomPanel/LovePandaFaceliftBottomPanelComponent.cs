// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game265.Slot.BottomPanel.LovePandaFaceliftBottomPanelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game265.Slot.BottomPanel
{
    public partial class LovePandaFaceliftBottomPanelComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}

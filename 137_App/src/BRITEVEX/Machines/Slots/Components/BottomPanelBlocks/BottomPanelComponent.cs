// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.BottomPanelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public partial class BottomPanelComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game407.Slot.BottomPanel.SorcererElementsReelConfigComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game407.Slot.BottomPanel
{
    public partial class SorcererElementsReelConfigComponent : global::BRITEVEX.Machines.Slots.Components.ReelConfigComponent
    {
    }
}

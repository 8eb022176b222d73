// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorBottomPanelLockerComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public partial class SamuraiHonorBottomPanelLockerComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}

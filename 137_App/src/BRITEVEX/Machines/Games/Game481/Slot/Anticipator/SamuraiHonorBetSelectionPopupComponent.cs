// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorBetSelectionPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public partial class SamuraiHonorBetSelectionPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public global::BRITEVEX.Machines.Slots.Games.Common.BetSelection.BetSelectionSettings Settings { get; set; }
    }
}

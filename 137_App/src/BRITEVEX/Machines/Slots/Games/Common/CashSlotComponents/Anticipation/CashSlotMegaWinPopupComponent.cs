// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation.CashSlotMegaWinPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation
{
    public partial class CashSlotMegaWinPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public bool ShouldNotShowOnLastRespin { get; set; }
        public bool UseAccumulatedWinAmount { get; set; }
    }
}

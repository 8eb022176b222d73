// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorBetSelectionPopupComponent is used here but not held by this program.
// The machine's settings below, which nothing of the plain component reads, are stored only.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorBetSelectionPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public global::BRITEVEX.Machines.Slots.Games.Common.BetSelection.BetSelectionSettings Settings { get; set; }
    }
}

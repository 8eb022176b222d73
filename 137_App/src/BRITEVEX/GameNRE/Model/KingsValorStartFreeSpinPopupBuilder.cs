// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorStartFreeSpinPopupBuilder is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorStartFreeSpinPopupBuilder
    {
        public KingsValorStartFreeSpinPopupBuilder() { }
        public KingsValorStartFreeSpinPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder arg0) { }
    }
}

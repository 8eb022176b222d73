// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game408.Slot.MightySilverbackStartFreeSpinsPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game408.Slot
{
    public partial class MightySilverbackStartFreeSpinsPopupBuilder : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder
    {
        public MightySilverbackStartFreeSpinsPopupBuilder() { }
        public MightySilverbackStartFreeSpinsPopupBuilder(string arg0, int arg1) : base(arg0) { }
    }
}

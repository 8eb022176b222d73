// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Common.Civil3StartFreeSpinsPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Common
{
    public partial class Civil3StartFreeSpinsPopupBuilder
    {
        public Civil3StartFreeSpinsPopupBuilder() { }
        public Civil3StartFreeSpinsPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder arg0) { }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups
{
    public partial class StartFreeSpinPopupBuilder
    {
        public StartFreeSpinPopupBuilder() { }
        public StartFreeSpinPopupBuilder(string arg0) { }
    }
}

// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.StartFreeSpinsAutoClosePopupBuilder is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class StartFreeSpinsAutoClosePopupBuilder : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder
    {
        public StartFreeSpinsAutoClosePopupBuilder() { }
        public StartFreeSpinsAutoClosePopupBuilder(string arg0) : base(arg0) { }
    }
}

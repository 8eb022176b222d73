// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.JackpotShowWinPopupCommandBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public partial class JackpotShowWinPopupCommandBuilder
    {
        public JackpotShowWinPopupCommandBuilder() { }
        public JackpotShowWinPopupCommandBuilder(dynamic arg0, bool needRepeat) { }
    }
}

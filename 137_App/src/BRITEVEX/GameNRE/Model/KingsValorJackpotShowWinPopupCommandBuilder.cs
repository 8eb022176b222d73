// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorJackpotShowWinPopupCommandBuilder is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorJackpotShowWinPopupCommandBuilder
    {
        public KingsValorJackpotShowWinPopupCommandBuilder() { }
        public KingsValorJackpotShowWinPopupCommandBuilder(string arg0) { }
    }
}

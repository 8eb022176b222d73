// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorMiniGameDataBuilder is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorMiniGameDataBuilder
    {
        public KingsValorMiniGameDataBuilder() { }
        public KingsValorMiniGameDataBuilder(global::BRITEVEX.GameNRE.Model.MiniGameDefaultBonusStateProvider arg0) { }
    }
}

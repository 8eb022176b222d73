// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.BingorillaBonusGameDataBuilder is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class BingorillaBonusGameDataBuilder
    {
        public BingorillaBonusGameDataBuilder() { }
        public BingorillaBonusGameDataBuilder(global::BRITEVEX.GameNRE.Model.MiniGameDefaultBonusStateProvider arg0) { }
    }
}

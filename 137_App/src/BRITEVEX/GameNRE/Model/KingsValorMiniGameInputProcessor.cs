// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorMiniGameInputProcessor is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorMiniGameInputProcessor
    {
        public KingsValorMiniGameInputProcessor() { }
    }
}

// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.KingGoldReelEngineExtension is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class KingGoldReelEngineExtension
    {
    }
}

// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.ScatterIcons is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class ScatterIcons
    {
    }
}

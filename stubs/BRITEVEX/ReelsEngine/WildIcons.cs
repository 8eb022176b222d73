// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.WildIcons is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class WildIcons
    {
    }
}

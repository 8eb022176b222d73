// Stand-in written from the program's callers: BRITEVEX.EntitySystem.Common.Layouts.KingGoldHelper is used here but not held by this program.

namespace BRITEVEX.EntitySystem.Common.Layouts
{
    public partial class KingGoldHelper
    {
        public static int[] IconsToBecomeWild { get; set; }
    }
}

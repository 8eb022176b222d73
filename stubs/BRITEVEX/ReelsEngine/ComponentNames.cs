// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.ComponentNames is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class ComponentNames
    {
        public static string DrawableIndex { get; set; }
        public static string Position { get; set; }
        public static string PositionInReel { get; set; }
        public static string ReelIndex { get; set; }
    }
}

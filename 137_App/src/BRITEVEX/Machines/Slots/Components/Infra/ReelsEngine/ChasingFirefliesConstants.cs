// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine.ChasingFirefliesConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine
{
    public partial class ChasingFirefliesConstants
    {
        public static int[] HighIconsIds { get; set; }
        public static int[] LowIconsIds { get; set; }
        public static int[] ScatterAndWildIconsIds { get; set; }
    }
}

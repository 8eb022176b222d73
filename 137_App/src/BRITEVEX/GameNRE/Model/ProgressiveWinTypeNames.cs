// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.ProgressiveWinTypeNames is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class ProgressiveWinTypeNames
    {
        public static dynamic CheckpointGrand { get; set; }
        public static dynamic CheckpointMajor { get; set; }
        public static dynamic CheckpointMegaMajor { get; set; }
        public static dynamic CheckpointMinor { get; set; }
        public static dynamic CheckpointPlatinum { get; set; }
    }
}

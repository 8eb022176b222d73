// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.ProgressiveWinTypeNames is used here but not held by this program.
// The old progressive checkpoints' win type names (a progressive state's checkpoint winType is compared with them). No
// file shows the server's names, so none is given here: no checkpoint name matches until they are known.

namespace BRITEVEX.GameNRE.Model
{
    public partial class ProgressiveWinTypeNames
    {
        public static readonly string CheckpointGrand;
        public static readonly string CheckpointMajor;
        public static readonly string CheckpointMegaMajor;
        public static readonly string CheckpointMinor;
        public static readonly string CheckpointPlatinum;
    }
}

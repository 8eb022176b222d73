// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.AnticipationConfig is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    public partial class AnticipationConfig
    {
        public static dynamic AnticipationIcons { get; set; }
        public static dynamic AnticipationReels { get; set; }
        public static int ContinueDurationAnticipating { get; set; }
        public static dynamic MinIconsForWin { get; set; }
    }
}

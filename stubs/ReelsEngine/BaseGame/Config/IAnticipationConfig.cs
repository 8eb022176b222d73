// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.IAnticipationConfig is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    public partial interface IAnticipationConfig
    {
        int AcceleratedDuration { get; set; }
        int AnticipatedSpinSpeed { get; set; }
        int[] AnticipationIcons { get; set; }
        int[][] AnticipationReels { get; set; }
        int ContinueDurationAnticipating { get; set; }
        int[] MinIconsForWin { get; set; }
    }
}

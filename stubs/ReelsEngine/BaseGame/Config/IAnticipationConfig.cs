// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.IAnticipationConfig is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    public partial interface IAnticipationConfig
    {
        int AcceleratedDuration { get; }
        int AnticipatedSpinSpeed { get; }
        int[] AnticipationIcons { get; }
        int[][] AnticipationReels { get; }
        int ContinueDurationAnticipating { get; }
        int[] MinIconsForWin { get; }
    }
}

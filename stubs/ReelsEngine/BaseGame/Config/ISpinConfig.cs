// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.ISpinConfig is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    public partial interface ISpinConfig
    {
        /// <summary>The reel strips the reels spin through, a column of icon ids a reel.</summary>
        int[][] SpinedReels { get; }
        /// <summary>The reel strips of each free spin mode (and booster key), by its id.</summary>
        System.Collections.Generic.Dictionary<int, int[][]> ReelsByFreeSpinModeId { get; }
        int[] Directions { get; }
        int AccelerationDuration { get; }
        int BlinkDuration { get; }
        int BlinkIterations { get; }
        int NoWinDelay { get; }
        int SpinSpeed { get; }
        int SpinStartDelay { get; }
        int SpinStopDelay { get; }
        bool UseAnticipation { get; }
    }
}

// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.IStaticConfig is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    public partial interface IStaticConfig
    {
        int[] ReelsHeight { get; }
        int[][] SpinedReels { get; }
    }
}

// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.SpinovationsScatterMinigameComponent is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    public partial class SpinovationsScatterMinigameComponent
    {
    }
}

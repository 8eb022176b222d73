// Stand-in written from the program's callers: ReelsEngine.BaseGame.ReelNetAPI.WinLinesDataBuilder is used here but not held by this program.

namespace ReelsEngine.BaseGame.ReelNetAPI
{
    public partial class WinLinesDataBuilder
    {
    }
}

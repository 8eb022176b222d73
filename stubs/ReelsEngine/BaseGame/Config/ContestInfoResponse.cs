// Stand-in written from the program's callers: ReelsEngine.BaseGame.Config.ContestInfoResponse is used here but not held by this program.

namespace ReelsEngine.BaseGame.Config
{
    public partial class ContestInfoResponse
    {
    }
}

// Stand-in written from the program's callers: Games.Game295.MiniGame.MiniGame is used here but not held by this program.

namespace Games.Game295.MiniGame
{
    public partial class MiniGame
    {
    }
}

// Stand-in written from the program's callers: Games.Game376.MiniGame.GrandPhoenixMiniGame is used here but not held by this program.

namespace Games.Game376.MiniGame
{
    public partial class GrandPhoenixMiniGame
    {
    }
}

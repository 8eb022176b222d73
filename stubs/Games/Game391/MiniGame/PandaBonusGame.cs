// Stand-in written from the program's callers: Games.Game391.MiniGame.PandaBonusGame is used here but not held by this program.

namespace Games.Game391.MiniGame
{
    public partial class PandaBonusGame
    {
    }
}

// Stand-in written from the program's callers: BonusGame.JackpotWin is used here but not held by this program.

namespace BonusGame
{
    public partial class JackpotWin
    {
    }
}

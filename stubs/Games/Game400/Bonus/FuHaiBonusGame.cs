// Stand-in written from the program's callers: Games.Game400.Bonus.FuHaiBonusGame is used here but not held by this program.

namespace Games.Game400.Bonus
{
    public partial class FuHaiBonusGame
    {
    }
}

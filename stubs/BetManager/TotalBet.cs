// Stand-in written from the program's callers: BetManager.TotalBet is used here but not held by this program.

namespace BetManager
{
    public partial class TotalBet
    {
    }
}

// Stand-in written from the program's callers: BetManager.SetTotalBet is used here but not held by this program.

namespace BetManager
{
    public partial class SetTotalBet
    {
    }
}

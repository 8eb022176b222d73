// Stand-in written from the program's callers: BonusGame.Common.ICompositeTotalBet is used here but not held by this program.

namespace BonusGame.Common
{
    public partial interface ICompositeTotalBet
    {
    }
}

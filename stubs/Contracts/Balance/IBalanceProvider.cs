// Stand-in written from the program's callers: Contracts.Balance.IBalanceProvider is used here but not held by this program.

namespace Contracts.Balance
{
    public partial interface IBalanceProvider
    {
    }
}

// Stand-in for the framework's balance provider contract (BRITEVEX.Contracts.Balance.IBalanceProvider), implemented by
// 125's UserScoreService.
namespace BRITEVEX.Contracts.Balance
{
    public interface IBalanceProvider
    {
        IBalance Balance { get; }
    }
}

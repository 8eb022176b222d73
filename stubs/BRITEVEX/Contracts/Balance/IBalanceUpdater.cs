// Stand-in for the framework's balance updater contract (BRITEVEX.Contracts.Balance.IBalanceUpdater), implemented by
// 125's UserScore BalanceUpdater: shows part of the balance not yet shown, with the duration of its animation.
namespace BRITEVEX.Contracts.Balance
{
    public interface IBalanceUpdater
    {
        void DecreaseDelta(double delta, int duration = 500);
    }
}

// Stand-in for the framework's balance provider contract (BRITEVEX.Contracts.Balance.IBalanceProvider), implemented by
// 125's UserScoreService.
namespace BRITEVEX.Contracts.Balance
{
    public interface IBalanceProvider
    {
        IBalance Balance { get; }
        /// <summary>The coin balance fetched from the server (125/BoosterBonusEpisodes2); null when it could not be fetched.</summary>
        System.Threading.Tasks.Task<double?> FetchActualBalance();
    }
}

using BRITEVEX.Contracts.Balance;
using System.Threading.Tasks;

namespace BRITEVEX.UserScore.Service
{
    /// <summary>
    /// Service that stores users balance
    /// </summary>
    public interface IUserScoreService: IBalanceProvider
    {
        /// <summary>
        /// Updates user balanse on the server for the game engine
        /// </summary>
        Task UpdateScores();
    }
}

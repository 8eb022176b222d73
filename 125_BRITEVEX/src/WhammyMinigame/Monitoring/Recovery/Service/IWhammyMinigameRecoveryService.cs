using System.Threading.Tasks;
using BRITEVEX.WhammyMinigame.Monitoring.Recovery.Model;

namespace BRITEVEX.WhammyMinigame.Monitoring.Recovery.Service
{
    /// <summary>
    /// Retrieves data from remote endpoints.
    /// </summary>
    public interface IWhammyMinigameRecoveryService
    {
        /// <summary>
        /// Returns all available games.
        /// </summary>
        Task<WhammyMinigameAvailableGamesModel> GetAvailableGames();
    }
}

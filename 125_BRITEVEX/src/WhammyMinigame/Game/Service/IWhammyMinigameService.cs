using System.Threading.Tasks;
using BRITEVEX.WhammyMinigame.Game.Service.Model;

namespace BRITEVEX.WhammyMinigame.Game.Service
{
    /// <summary>
    /// Requests minigame preview and play data.
    /// </summary>
    public interface IWhammyMinigameService
    {
        /// <summary>
        /// Gets the game preview.
        /// </summary>
        /// <returns>The game preview.</returns>
        /// <param name="gameId">Game identifier.</param>
        Task<WhammyMinigameItemsModel> GetGamePreview(string gameId);

        /// <summary>
        /// Plays the game.
        /// </summary>
        /// <returns>The game.</returns>
        /// <param name="gameId">Game identifier.</param>
        /// <param name="pickedItemId">Picked item identifier.</param>
        Task<WhammyMinigamePlayModel> PlayGame(string gameId, int pickedItemId);
    }
}

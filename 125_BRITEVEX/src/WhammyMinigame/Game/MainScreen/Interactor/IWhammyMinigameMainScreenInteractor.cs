using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.WhammyMinigame.Game.Service.Model;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.Interactor
{
    /// <summary>
    /// Provides WimmyMinigame main screen view flow and actions.
    /// </summary>
    public interface IWhammyMinigameMainScreenInteractor
    {
        /// <summary>
        /// Gets the background url.
        /// </summary>
        /// <value>The background url.</value>
        string BackgroundUrl { get; }

        /// <summary>
        /// Loads all game items.
        /// </summary>
        /// <returns>The game items async.</returns>
        /// <param name="gameId">Game identifier.</param>
        Task<WhammyMinigameItemsModel> GetGameItems(string gameId);

        /// <summary>
        /// Starts the game.
        /// </summary>
        /// <returns>The game.</returns>
        Task<WhammyMinigamePlayModel> StartGame(string gameId);

        /// <summary>
        /// Stops the game.
        /// </summary>
        /// <returns>The game.</returns>
        Task<WhammyMinigamePlayModel> StopGame(string gameId);

        /// <summary>
        /// Starts the remaining time for the game.
        /// </summary>
        void SetStartTime();

        /// <summary>
        /// Gets the remaining time.
        /// </summary>
        /// <returns>The remaining time.</returns>
        long GetGameTime();

        /// <summary>
        /// Loads the dynamic texts.
        /// </summary>
        /// <returns>The dynamic texts.</returns>
        /// <param name="items">Items.</param>
        /// <param name="token">Token.</param>
        Task LoadDynamicTexts(List<WhammyMinigameItemModel> items, CancellationToken token);
    }
}

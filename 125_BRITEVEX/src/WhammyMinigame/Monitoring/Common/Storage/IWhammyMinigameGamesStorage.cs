namespace BRITEVEX.WhammyMinigame.Monitoring.Common.Storage
{
    /// <summary>
    /// Storage for minigames that need to be played.
    /// </summary>
    public interface IWhammyMinigameGamesStorage
    {
        /// <summary>
        /// Returns true if has at least one game.
        /// </summary>
        bool HasGames { get; }

        /// <summary>
        /// Preview game without removing it from storage.
        /// </summary>
        /// <param name="gameId">Game id or null if no game available.</param>
        /// <returns>True if any game available.</returns>
        bool TryPeekGame(out string gameId);

        /// <summary>
        /// Removes first game with its data from storage.
        /// </summary>
        void DequeueGame();

        /// <summary>
        /// Puts game into pending state.
        /// </summary>
        /// <param name="gameId">Game id.</param>
        void EnqueueGame(string gameId);
    }
}

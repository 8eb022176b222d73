/*
 * Write side of the minigame storage. It sets the data, appends single pick results, replaces the
 * not-completed set, and sets the picks and purchases left.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Storage
{
    using System.Collections.Generic;
    using Common.Model;

    public interface IPuzzleMinigameStorageMutable : IPuzzleMinigameStorage
    {
        void SetData(PuzzleGameData data);

        /// <summary>
        /// Results are appended one at a time, while SetNotCompletedItems replaces the whole set.
        /// </summary>
        void AddPickResult(PuzzleGamePickResult pickResult);

        void SetNotCompletedItems(IEnumerable<PuzzleGamePickResult> items);

        void SetPicksLeft(int left);

        void SetPurchasesLeft(int left);
    }
}

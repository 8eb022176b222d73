/*
 * Handles shuffling. It lists the pick results that are not yet completed and offers two async
 * operations, one that tries to update those results and one that upgrades items.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Common.Model;
    using SF.Common;

    public interface IPuzzleMinigameShuffleInteractor
    {
        IEnumerable<PuzzleGamePickResult> NotCompletedItems { get; }

        /// <summary>
        /// Both async methods return the resulting collection of pick results.
        /// </summary>
        Task<IEnumerable<PuzzleGamePickResult>> TryUpdateNotCompletedItems();

        Task<IEnumerable<PuzzleGamePickResult>> UpgradeItems();

        bool HasNonPickedPrizes { get; }

        IReadOnlyObservableCollection<PuzzleGamePickResult> CompletedItems { get; }
    }
}

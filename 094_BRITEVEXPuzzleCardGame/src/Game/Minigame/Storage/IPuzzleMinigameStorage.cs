/*
 * Read side of the minigame state: the game data, the remaining picks and purchases as properties,
 * the completed results as an observable collection, and the non-completed results as a property.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Storage
{
    using System.Collections.Generic;
    using Common.Model;
    using SF.Common;

    public interface IPuzzleMinigameStorage
    {
        PuzzleGameData Data { get; }

        IReadOnlyProperty<int> PicksLeft { get; }

        IReadOnlyProperty<int> PurchasesLeft { get; }

        IReadOnlyObservableCollection<PuzzleGamePickResult> CompletedItems { get; }

        /// <summary>
        /// The whole sequence sits behind one property, so replacing the sequence is a single
        /// change of value.
        /// </summary>
        IReadOnlyProperty<IEnumerable<PuzzleGamePickResult>> NonCompletedItems { get; }
    }
}

/*
 * Exposes the remaining picks as a read-only property, along with the completed pick results.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    using System.Collections.Generic;
    using Common.Model;
    using SF.Common;

    public interface IPuzzleMinigamePicksInteractor
    {
        IReadOnlyProperty<int> PicksLeft { get; }

        IEnumerable<PuzzleGamePickResult> CompletedItems { get; }
    }
}

/*
 * Exposes the completed pick results as a read-only observable collection.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    using Common.Model;
    using SF.Common;

    public interface IPuzzleMinigameHeroInteractor
    {
        IReadOnlyObservableCollection<PuzzleGamePickResult> CompletedItems { get; }
    }
}

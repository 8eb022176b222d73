/*
 * Picks the item with the given id and returns its result asynchronously.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    using System.Threading.Tasks;
    using Common.Model;

    public interface IPuzzleMinigamePickInteractor
    {
        Task<PuzzleGamePickResult> Pick(int id);
    }
}

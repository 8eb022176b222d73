/*
 * Collects the minigame result asynchronously and reports a bool.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    using System.Threading.Tasks;

    public interface IPuzzleMinigameCompleteInteractor
    {
        Task<bool> Collect();
    }
}

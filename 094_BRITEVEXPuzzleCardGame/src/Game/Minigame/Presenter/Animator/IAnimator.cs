/*
 * Runs an animation and returns a task for that run.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Presenter.Animator
{
    using System.Threading.Tasks;

    public interface IAnimator
    {
        Task Animate(IAnimation animation);
    }
}

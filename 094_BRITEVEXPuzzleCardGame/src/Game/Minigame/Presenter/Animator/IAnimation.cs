/*
 * Animation advanced by frame time through MoveNext, which returns a bool; its task is exposed
 * separately.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Presenter.Animator
{
    using System.Threading.Tasks;

    public interface IAnimation
    {
        Task AnimatingTask { get; }

        bool MoveNext(float dt);
    }
}

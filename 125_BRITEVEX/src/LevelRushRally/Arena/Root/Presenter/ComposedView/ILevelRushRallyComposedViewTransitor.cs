/*
 * Transitions asynchronously to a view of any type T, completing with Unit.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView
{
    public interface ILevelRushRallyComposedViewTransitor
    {
        Task<Unit> TransitTo<T>(T view, CancellationToken cancellationToken);
    }
}

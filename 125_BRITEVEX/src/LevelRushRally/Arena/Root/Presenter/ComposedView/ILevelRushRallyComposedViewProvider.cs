/*
 * Provides the common view and any partial view by an unconstrained type parameter, both
 * asynchronously with a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.API.ViewContracts;

namespace BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView
{
    public interface ILevelRushRallyComposedViewProvider
    {
        Task<ILevelRushRallyCommonView> GetCommonView(CancellationToken cancellationToken);
        Task<T> GetPartialView<T>(CancellationToken cancellationToken);
    }
}

/*
 * Forwards every view request to the composed view provider and every transition to the transitor,
 * passing each cancellation token through unchanged. It keeps no state of its own and adds no
 * checks, so caching, lookup and failure behaviour all come from those two collaborators.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.LevelRushRally.API.ViewContracts;

namespace BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView
{
    public class LevelRushRallyComposedViewManager : ILevelRushRallyComposedViewManager
    {
        private readonly ILevelRushRallyComposedViewProvider _composedViewProvider;
        private readonly ILevelRushRallyComposedViewTransitor _composedViewTransitor;

        public LevelRushRallyComposedViewManager(ILevelRushRallyComposedViewProvider composedViewProvider, ILevelRushRallyComposedViewTransitor composedViewTransitor)
        {
            _composedViewProvider = composedViewProvider;
            _composedViewTransitor = composedViewTransitor;
        }

        public Task<ILevelRushRallyCommonView> GetCommonView(CancellationToken cancellationToken)
        {
            return _composedViewProvider.GetCommonView(cancellationToken);
        }

        public Task<T> GetPartialView<T>(CancellationToken cancellationToken)
        {
            return _composedViewProvider.GetPartialView<T>(cancellationToken);
        }

        /// <summary>
        /// The transitor's task is returned without being awaited here, so its exceptions and
        /// cancellation reach the caller only when the caller awaits the result.
        /// </summary>
        public Task<Unit> TransitTo<T>(T view, CancellationToken cancellationToken)
        {
            return _composedViewTransitor.TransitTo(view, cancellationToken);
        }
    }
}

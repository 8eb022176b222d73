/*
 * Hides the store's asset tag from callers. RequestStaticAssets starts fetching early, and
 * GetMainView loads the same tag and builds a view of the requested type.
 */
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoStore.View.Factory;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoStore.View.Provider
{
    public class SlotoStoreViewProvider : ISlotoStoreViewProvider
    {
        private readonly ISlotoStoreViewFactory _viewFactory;

        public SlotoStoreViewProvider(ISlotoStoreViewFactory viewFactory)
        {
            _viewFactory = viewFactory;
        }

        public void RequestStaticAssets()
        {
            // This tag must match the one in GetMainView so that a prefetch warms the same assets.
            _viewFactory.Request("sloto_store");
        }

        public Task<T> GetMainView<T>(CancellationToken cancellationToken) where T : class, ContentSystem.Scenes.IDisposableOwner, IDisposable
        {
            return _viewFactory.LoadAndCreate<T>("sloto_store", cancellationToken);
        }
    }
}

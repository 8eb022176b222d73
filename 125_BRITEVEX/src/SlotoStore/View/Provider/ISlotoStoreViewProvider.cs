/*
 * Contract for prefetching the store's static assets and for asynchronously loading and building
 * its main view as a caller-chosen type.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoStore.View.Provider
{
    public interface ISlotoStoreViewProvider
    {
        void RequestStaticAssets();
        Task<T> GetMainView<T>(CancellationToken cancellationToken) where T : class, ContentSystem.Scenes.IDisposableOwner, IDisposable;
    }
}

/*
 * Provider contract that requests static assets and asynchronously returns the main view,
 * constrained like the view factory's generic methods.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;

namespace BRITEVEX.SlotoStore.View.Provider
{
    public interface ISlotoStoreViewProvider
    {
        void RequestStaticAssets();

        Task<T> GetMainView<T>(CancellationToken cancellationToken)
            where T : class, IDisposableOwner, IDisposable;
    }
}

/*
 * Loads remotely hosted UI assets by tag and then creates views from them through the UI factory.
 * Load waits on the remote assets handler and throws CasinoGuardResourceException if the asset did
 * not arrive, while TryLoad reports the same outcome as a bool. Create refuses to build a view
 * whose asset is not yet available. LoadAndCreate chains the two steps, so a view is created only
 * after its asset has loaded. Cancellation is checked around each await and surfaces as
 * OperationCanceledException.
 */
using ContentSystem.Scenes;
using SF.Common.View;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.CasinoGuard.Service
{
    public class CasinoGuardViewFactory : ICasinoGuardViewFactory
    {
        private readonly IUIFactory _uiFactory;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;

        public CasinoGuardViewFactory(IUIFactory uiFactory, IRemoteAssetsHandler remoteAssetsHandler)
        {
            _uiFactory = uiFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
        }
        
        public async Task<T> LoadAndCreate<T>(string tag, CancellationToken token, int timeoutSec) where T : class, IDisposableOwner, IDisposable
        {
            await Load(tag, token, timeoutSec);
            return await Create<T>(tag, token);
        }

        public async Task<T> LoadAndCreate<T>(string tag, CancellationToken token) where T : class, IDisposableOwner, IDisposable
        {
            await Load(tag, token);
            return await Create<T>(tag, token);
        }

        public async Task Load(string tag, CancellationToken token, int timeoutSec)
        {
            token.ThrowIfCancellationRequested();
            bool isAssetLoaded = await _remoteAssetsHandler.RequestAndWait(tag, token, timeoutSec);
            token.ThrowIfCancellationRequested();
            if (!isAssetLoaded)
            {
                throw new CasinoGuardResourceException($"Asset with tag {tag} not loaded");
            }
        }

        /// <summary>
        /// Uses the handler's DefaultDownloadTimeout when the caller gives no timeout.
        /// </summary>
        public Task Load(string tag, CancellationToken token)
        {
            return Load(tag, token, _remoteAssetsHandler.DefaultDownloadTimeout);
        }

        /// <summary>
        /// Works like Load but returns false instead of throwing. Here the timeout comes before the
        /// token.
        /// </summary>
        public async Task<bool> TryLoad(string tag, int timeoutSec, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            bool isAssetLoaded = await _remoteAssetsHandler.RequestAndWait(tag, token, timeoutSec);
            token.ThrowIfCancellationRequested();
            return isAssetLoaded;
        }

        public async Task<T> Create<T>(string tag, CancellationToken token) where T : class, IDisposableOwner, IDisposable
        {
            token.ThrowIfCancellationRequested();
            // The tag only gates creation; the view itself is chosen by T, not by the tag.
            if (!_remoteAssetsHandler.IsAssetsAvailable(tag))
            {
                throw new CasinoGuardResourceException($"Creating not loaded asset with {tag}");
            }

            T obj = await _uiFactory.CreateAndInitializeAsync<T>(token);
            // A view created after cancellation is disposed here, before the throw below, so it is
            // not left alive without an owner.
            if (token.IsCancellationRequested)
            {
                obj?.Dispose();
            }
            token.ThrowIfCancellationRequested();
            // A null result without cancellation becomes a resource exception, so a successful
            // return is always non-null.
            if (obj == null)
            {
                throw new CasinoGuardResourceException("Failed to create asset");
            }

            return obj;
        }
    }
}

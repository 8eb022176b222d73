/*
 * Loads remote assets by tag and builds views from them. Request starts a fetch without waiting,
 * and Load awaits it. Create builds a view through the UI factory only when the tag's assets
 * report as available. LoadAndCreate chains Load and Create with one cancellation token, so a
 * failed or cancelled load yields null instead of a view.
 */
using Monosyne.Ext;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoStore.View.Factory
{
    public class SlotoStoreViewFactory : ISlotoStoreViewFactory
    {
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IUIFactory _uiFactory;

        public SlotoStoreViewFactory(IRemoteAssetsHandler remoteAssetsHandler, IUIFactory uiFactory)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _uiFactory = uiFactory;
        }

        /// <summary>
        /// Nothing is awaited here, and a null or empty tag is ignored.
        /// </summary>
        public void Request(string resourceTag)
        {
            if(string.IsNullOrEmpty(resourceTag))
                return;

            _remoteAssetsHandler.RequestResources(resourceTag);
        }
        
        public async Task<bool> Load(string resourceTag, CancellationToken cancellationToken)
        {
            // An empty tag means there are no remote assets to wait for, so loading counts as
            // done.
            if(string.IsNullOrEmpty(resourceTag))
                return true;

            bool result = await _remoteAssetsHandler.RequestAndWait(resourceTag, cancellationToken);
            // Returns true only when the wait succeeded and the token was not cancelled in the
            // meantime, so a late cancellation turns a successful load into false.
            return !cancellationToken.IsCancellationRequested && result;
        }

        public async Task<T> Create<T>(string resourceTag, CancellationToken cancellationToken) where T : class, ContentSystem.Scenes.IDisposableOwner, IDisposable
        {
            // An empty tag skips the availability check, and the view is created without any asset
            // check.
            if(!string.IsNullOrEmpty(resourceTag) && !_remoteAssetsHandler.IsAssetsAvailable(resourceTag))
                return null;
            
            T onject = await _uiFactory.CreateAndInitializeAsync<T>(cancellationToken);
            
            // On cancellation the created view is disposed and null is returned.
            if(cancellationToken.IsCancellationRequested || onject == null)
            {
                onject.DisposeIfNotNull();
                return null;
            }
            
            return onject;
        }

        public async Task<T> LoadAndCreate<T>(string resourceTag, CancellationToken cancellationToken) where T : class, ContentSystem.Scenes.IDisposableOwner, IDisposable
        {
            // Stays null when Load returns false, so Create is never reached after a failed or
            // cancelled load.
            T view = null;
            
            if(await Load(resourceTag, cancellationToken))
            {
                view = await Create<T>(resourceTag, cancellationToken);
            }

            return view;
        }
    }
}

/*
 * Produces scene nodes for cut-scene characters and images. An animated character waits for its
 * remote resource tag to download, moves to the game thread and then builds the animation through
 * the UI factory. Any other character falls back to GetImage, which loads the image URL through
 * the web image provider with the remote handler's default timeout. Both paths return null instead
 * of a node when the token is cancelled, disposing any node already created, so callers must
 * handle null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Stories.Model.CutScene;
using BRITEVEX.Stories.Views.Common;
using XLog;

namespace BRITEVEX.Stories.AssetsProvider
{
    public class StoriesCutSceneAssetsProvider : IStoriesCutSceneAssetsProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoriesCutSceneAssetsProvider));

        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IUIFactory _uiFactory;
        private readonly IWebImageNodeProvider _webImageNodeProvider;
        private readonly Game _game;
        
        public StoriesCutSceneAssetsProvider(
            IWebImageNodeProvider webImageNodeProvider,
            IUIFactory uiFactory,
            IRemoteAssetsHandler remoteAssetsHandler,
            Game game)
        {
            _webImageNodeProvider = webImageNodeProvider;
            _uiFactory = uiFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
            _game = game;
        }
        
        public async Task<AbstractNode> GetCharacter(StoryCutSceneCharacterModel characterModel, CancellationToken token)
        {
            if (characterModel.IsAnimated)
            {
                // Waits for the resource tag using the handler's default timeout; false means it
                // was not loaded, and the method then returns null.
                var isLoaded = await _remoteAssetsHandler.RequestAndWait(
                    characterModel.ResourceTag,
                    token,
                    _remoteAssetsHandler.DefaultDownloadTimeout);
                
                Log.Info("Switch to Game thread");   
                // Resumes on the game thread before any result is checked, so the animation below
                // is created on that thread.
                await _game.GameThreadEnvironment.To();
                
                if (!isLoaded)
                {
                    return null;
                }

                if (token.IsCancellationRequested)
                {
                    return null;
                }
                
                StoryCharacterAnimation ani = null;
                try
                {
                    ani = await _uiFactory.CreateAsync<StoryCharacterAnimation, SceneResourcePathPatternAttribute>(
                        version: characterModel.ResourceVersion, token: token);
                }
                catch (Exception ex)
                {
                    // Only failures whose inner exception is a content error are logged and
                    // swallowed, which leaves ani null and makes the method return null; every
                    // other exception is rethrown to the caller.
                    if (ex.InnerException is ContentException cex)
                    {
                        Log.Error(cex.Message);
                    }
                    else
                    {
                        throw;
                    }
                }
                // A cancellation during creation disposes the finished node instead of returning
                // it; ani may still be null here after a swallowed content error.
                if (token.IsCancellationRequested)
                {
                    ani.DisposeIfNotNull();
                    return null;
                }
                return ani;
            }
            
            return await GetImage(characterModel.ImageUrl, token);
        }

        public async Task<AbstractNode> GetImage(string url, CancellationToken token)
        {
            // The handler's default timeout is read as a number of seconds and converted to a
            // TimeSpan for the image request.
            var image = await _webImageNodeProvider.GetNodeWithImage(url, token, TimeSpan.FromSeconds(_remoteAssetsHandler.DefaultDownloadTimeout));
            // A node that arrives after cancellation is disposed so it is not left alive, and the
            // caller gets null.
            if (token.IsCancellationRequested)
            {
                image.DisposeIfNotNull();
                return null;
            }
            return image;
        }
    }
}

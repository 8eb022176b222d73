/*
 * Fetches a mini-game's remote assets by tag, builds its scene node from a path, and places that
 * node in a holder; the calls go Download, then Initialize, then GetResource or
 * AddResourceToHolder, and DisposeResource releases the node.
 */
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using OneClickMiniGame.ResourceHandlers.Contracts;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace OneClickMiniGame.ResourceHandlers
{
    /// <summary>
    /// A mini-game's resources downloaded by their asset tag, its scene built from them on Initialize.
    /// </summary>
    public class OneClickMiniGameLoadResourceHandler : IOneClickMiniGameResourceHandler
    {
        private readonly string _assetTag;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        /// <summary>
        /// Null until Initialize builds it, and again after DisposeResource.
        /// </summary>
        private AbstractNode _resource;

        public OneClickMiniGameLoadResourceHandler(string resourceId, string assetTag, string holderId, IRemoteAssetsHandler remoteAssetsHandler)
        {
            ResourceId = resourceId;
            HolderId = holderId;
            _assetTag = assetTag;
            _remoteAssetsHandler = remoteAssetsHandler;
        }

        public string ResourceId { get; }
        public string HolderId { get; }

        /// <summary>
        /// The result comes from RequestAndWait for the asset tag, with the token passed on to it.
        /// </summary>
        public Task<bool> Download(CancellationToken token) => _remoteAssetsHandler.RequestAndWait(_assetTag, token);

        public void Initialize(SceneFactory sceneFactory, string path)
        {
            _resource = sceneFactory.CreateAndInitialize<ContainerNode>(path);
        }

        public AbstractNode GetResource() => _resource;

        public void AddResourceToHolder(ContainerNode minigameHolder) => minigameHolder.AddChild(_resource);

        public void DisposeResource()
        {
            // Clearing the field makes a second call do nothing.
            _resource?.Dispose();
            _resource = null;
        }
    }
}

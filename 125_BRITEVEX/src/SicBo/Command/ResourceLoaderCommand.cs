/*
 * Loads a scene node for a named remote resource: it waits for the remote assets handler to
 * deliver the resource's assets, then builds and initializes the node from the given path through
 * the scene factory. Cancellation, unloaded assets and a path that yields no node each return
 * null.
 */
using System.Threading;
using ContentSystem.Scenes;
using Monosyne.Dev;
using Monosyne.Scene.V3;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.SicBo.Command
{
    public class ResourceLoaderCommand
    {
        private SceneFactory _sceneFactory;
        private IRemoteAssetsHandler _assetsHandler;

        public ResourceLoaderCommand(SceneFactory sceneFactory, IRemoteAssetsHandler assetsHandler)
        {
            _sceneFactory = sceneFactory;
            _assetsHandler = assetsHandler;
        }

        public async Task<AbstractNode> Execute(string resourceName, string resourcePath, CancellationToken stopToken)
        {
            var check = await _assetsHandler.RequestAndWait(resourceName, stopToken);
            // Cancellation is checked after the wait even if the assets arrived, so a stopped
            // caller gets null without an error log.
            if (stopToken.IsCancellationRequested)
                return null;

            if (!check)
            {
                Log.Error("ResourceLoaderCommand. Res assets are not loaded, Tag = " + resourceName);
                return null;
            }

            var resource = _sceneFactory.CreateAndInitialize<AbstractNode>(resourcePath);
            if (resource == null)
            {
                Log.Error("ResourceLoaderCommand. Resource doesn't contains resourcePath = " + resourcePath);
                return null;
            }

            // A node without an Id is tagged with its path so it stays identifiable.
            if (resource.Id == null)
                resource.Id = "ResourceLoaderCommand:" + resourcePath;

            return resource;
        }
    }
}

/*
 * Adapts a one-click resource handler to the scene-provider contract. GetScene initializes the
 * handler with the factory and path, attaches its resource to the holder and returns that resource
 * as a container node, while the dispose flag is only stored and exposed.
 */
using Monosyne.Scene.V3;
using OneClickMiniGame.ResourceHandlers.Contracts;
using BRITEVEX.MinigameCore.Contracts;

namespace OneClickMiniGame.Implementation
{
    public class OneClickMiniGameSceneProvider : IMiniGameSceneProvider
    {
        private readonly IOneClickMiniGameResourceHandler _resourceHandler;
        private readonly bool _shouldDisposeResource;

        public OneClickMiniGameSceneProvider(
            IOneClickMiniGameResourceHandler resourceHandler,
            bool shouldDisposeResource = true)
        {
            _resourceHandler = resourceHandler;
            _shouldDisposeResource = shouldDisposeResource;
        }

        /// <summary>
        /// Order matters: the handler is initialized before its resource is added to the holder or
        /// read. The result is null when the resource is not a ContainerNode, because the cast uses
        /// 'as'.
        /// </summary>
        public ContainerNode GetScene(string path, ContainerNode minigameHolder, ContentSystem.Scenes.SceneFactory sceneFactory)
        {
            _resourceHandler.Initialize(sceneFactory, path);
            _resourceHandler.AddResourceToHolder(minigameHolder);

            return _resourceHandler.GetResource() as ContainerNode;
        }

        public bool ShouldDisposeResource => _shouldDisposeResource;
    }
}

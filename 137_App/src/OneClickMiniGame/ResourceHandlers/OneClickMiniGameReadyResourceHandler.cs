using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using OneClickMiniGame.ResourceHandlers.Contracts;

namespace OneClickMiniGame.ResourceHandlers
{
    /// <summary>
    /// A mini-game whose scene its feature has already loaded (the roulette's dialog): nothing to download, and the
    /// scene stays its feature's (taken out of the mini-game's holder, not disposed).
    /// </summary>
    public class OneClickMiniGameReadyResourceHandler : IOneClickMiniGameResourceHandler
    {
        private readonly AbstractNode _resource;

        public OneClickMiniGameReadyResourceHandler(string resourceId, string holderId, AbstractNode resource)
        {
            ResourceId = resourceId;
            HolderId = holderId;
            _resource = resource;
        }

        public string ResourceId { get; }
        public string HolderId { get; }

        public Task<bool> Download(CancellationToken token) => Task.FromResult(_resource != null);

        public void Initialize(SceneFactory sceneFactory, string path)
        {
        }

        public AbstractNode GetResource() => _resource;

        public void AddResourceToHolder(ContainerNode minigameHolder) => minigameHolder.AddChild(_resource);

        public void DisposeResource() => _resource?.Parent?.RemoveChild(_resource);
    }
}

/*
 * Declares one downloadable resource: ids for the resource and its holder, a cancellable download
 * that reports success as a bool, initialization from a scene factory and a path, access to the
 * node, placing the node into a holder, and disposal.
 */
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;

namespace OneClickMiniGame.ResourceHandlers.Contracts
{
    public interface IOneClickMiniGameResourceHandler
    {
        string ResourceId { get; }
        string HolderId { get; }

        Task<bool> Download(CancellationToken token);
        void Initialize(SceneFactory sceneFactory, string path);
        AbstractNode GetResource();
        void AddResourceToHolder(ContainerNode minigameHolder);
        void DisposeResource();
    }
}

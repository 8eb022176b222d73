/*
 * Loads cut-scene visuals as scene nodes, asynchronously and cancellable: characters from their
 * model, images from a URL.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Stories.Model.CutScene;

namespace BRITEVEX.Stories.AssetsProvider
{
    public interface IStoriesCutSceneAssetsProvider
    {
        Task<AbstractNode> GetCharacter(StoryCutSceneCharacterModel characterModel, CancellationToken token);
        Task<AbstractNode> GetImage(string url, CancellationToken token);
    }
}

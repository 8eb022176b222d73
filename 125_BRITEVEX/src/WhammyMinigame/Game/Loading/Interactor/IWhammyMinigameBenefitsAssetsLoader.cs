using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.WhammyMinigame.Game.Loading.Interactor
{
    /// <summary>
    /// Loads fullscreen and rewards assets.
    /// </summary>
    public interface IWhammyMinigameBenefitsAssetsLoader
    {
        /// <summary>
        /// Loads assets from dynamic assets.
        /// </summary>
        /// <returns>Success.</returns>
        Task<bool> LoadAssets(string assetKey, CancellationToken token);
    }
}

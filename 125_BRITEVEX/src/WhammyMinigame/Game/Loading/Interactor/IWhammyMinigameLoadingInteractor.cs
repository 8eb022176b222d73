using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.WhammyMinigame.Game.Loading.Interactor
{
    /// <summary>
    /// Provides loading process of benefits assets.
    /// </summary>
    public interface IWhammyMinigameLoadingInteractor
    {
        /// <summary>
        /// Loads assets asynchronously.
        /// </summary>
        /// <returns>True if successful load.</returns>
        Task<bool> LoadAssets(CancellationToken stopToken);
    }
}

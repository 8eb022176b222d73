/*
 * Wraps the static assets loader for the recovery popup's loading step: one call reports whether a
 * hero's static assets are already loaded, the other starts loading them.
 */
using System.Threading.Tasks;
using BRITEVEX.ElevatorMiniGame.Common.Loader;

namespace BRITEVEX.ElevatorMiniGame.Game.Recovery.Interactor
{
    internal class ElevatorMiniGameRecoveryPopupLoadingInteractor : IElevatorMiniGameRecoveryPopupLoadingInteractor
    {
        private readonly IElevatorMiniGameStaticAssetsLoader _staticAssetsLoader;

        public ElevatorMiniGameRecoveryPopupLoadingInteractor(IElevatorMiniGameStaticAssetsLoader staticAssetsLoader)
        {
            _staticAssetsLoader = staticAssetsLoader;
        }

        public bool IsGameStaticAssetsLoaded(int heroId)
        {
            return _staticAssetsLoader.GameAssetsLoaded(heroId);
        }

        /// <summary>
        /// Returns the loader's task as it is, so the caller awaits the load and sees its boolean
        /// result or failure directly.
        /// </summary>
        public Task<bool> LoadGameStaticAssets(int heroId)
        {
            return _staticAssetsLoader.LoadGameStaticAssets(heroId);
        }
    }
}

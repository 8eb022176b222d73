/*
 * Checks and starts asset loading for the elevator mini-game, keyed by the hero id in the context.
 * Static loading starts the intro, game and info assets; dynamic loading delegates to the generic
 * loader and reports success at once.
 */
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Common.Storage;
using BRITEVEX.ElevatorMiniGame.Common.Loader;
using System.Threading.Tasks;

namespace BRITEVEX.ElevatorMiniGame.Loading.Interactor
{
    internal class ElevatorMiniGameAssetsLoadingInteractor : IElevatorMiniGameAssetsLoadingInteractor
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ElevatorMiniGameAssetsLoadingInteractor));

        private readonly IElevatorMiniAssetsStorageMutable _assetsStorage;
        private readonly IElevatorMiniGameStaticAssetsLoader _staticAssetsLoader;
        private readonly IElevatorMiniGameGenericAssetsLoader _genericAssetsLoader;


        public ElevatorMiniGameAssetsLoadingInteractor(IElevatorMiniAssetsStorageMutable assetsStorage,
            IElevatorMiniGameStaticAssetsLoader staticAssetsLoader,
            IElevatorMiniGameGenericAssetsLoader genericAssetsLoader)
        {
            _assetsStorage = assetsStorage;
            _staticAssetsLoader = staticAssetsLoader;
            _genericAssetsLoader = genericAssetsLoader;
        }

        public bool IsIntroAssetsLoaded(ElevatorMiniGameContext context)
        {
            return _staticAssetsLoader.IntroAssetsLoaded(context.HeroId);
        }

        public Task<bool> LoadStaticAssets(ElevatorMiniGameContext context)
        {
            // Only the intro load's task is returned, so callers wait on and see the result of
            // that load alone. The game and info loads are started but not awaited here.
            var t = _staticAssetsLoader.LoadIntroStaticAssets(context.HeroId);
            _staticAssetsLoader.LoadGameStaticAssets(context.HeroId);
            _staticAssetsLoader.LoadInfoAssets(context.HeroId);
            return t;
        }

        public Task<bool> LoadDynamicAssets(ElevatorMiniGameContext context)
        {
            // The generic load is called synchronously, and the returned task is already completed
            // with true.
            _genericAssetsLoader.LoadDynamicAssetsGeneric();
            return Task.FromResult(true);
        }
    }
}

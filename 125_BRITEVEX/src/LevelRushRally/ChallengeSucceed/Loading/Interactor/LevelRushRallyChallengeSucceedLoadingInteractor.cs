/*
 * Loads the assets the succeed flow needs in two phases. Static assets are two named bundles
 * requested through the remote assets handler. Dynamic assets are one challenge's milestone icons:
 * the config provider supplies their key, the dynamic assets cache is updated for it, and the
 * storage loader then loads them. Both methods report success as a bool and treat cancellation as
 * failure.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.LevelRushRally.Arena.Loading.Loader;
using BRITEVEX.LevelRushRally.Arena.Loading.Loader.Parameters;
using BRITEVEX.LevelRushRally.Common.Interactor;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.LevelRushRally.ChallengeSucceed.Loading.Interactor
{
    public class LevelRushRallyChallengeSucceedLoadingInteractor : ILevelRushRallyChallengeSucceedLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ILevelRushRallyConfigProvider _configProvider;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly ILevelRushRallyAssetsStorageLoader _assetsStorageLoader;

        public LevelRushRallyChallengeSucceedLoadingInteractor(IRemoteAssetsHandler assetsHandler,
                                                               ILevelRushRallyConfigProvider configProvider,
                                                               IDynamicAssetsService dynamicAssetsService,
                                                               ILevelRushRallyAssetsStorageLoader assetsStorageLoader)
        {
            _assetsHandler = assetsHandler;
            _configProvider = configProvider;
            _dynamicAssetsService = dynamicAssetsService;
            _assetsStorageLoader = assetsStorageLoader;
        }

        public async Task<bool> LoadStaticAssets(CancellationToken stopToken)
        {
            // Both requests start before either is awaited, so the two bundles are fetched at the
            // same time.
            var challengeStaticAssetsTask = _assetsHandler.RequestAndWait("levelrushrally_completed", stopToken);
            var rallyArenaStaticAssetsTask = _assetsHandler.RequestAndWait("levelrushrally_arena", stopToken);

            var result = await challengeStaticAssetsTask;
            // If the first bundle fails, false is returned without awaiting the second request.
            if (!result)
                return false;

            result = await rallyArenaStaticAssetsTask;

            return result;
        }

        public async Task<bool> LoadDynamicAssets(string challengeId, CancellationToken stopToken)
        {
            var assetKey = GetDynamicAssetKey(challengeId);

            await _dynamicAssetsService.UpdateAssetsCacheIfNeeded(new[] {assetKey});

            // Checked between the cache update and the storage load, so a cancelled flow skips the
            // load.
            if (stopToken.IsCancellationRequested)
                return false;

            var parameters = new LevelRushRallyAssetsStorageLoaderParameters()
            {
                AssetKey = assetKey,
            };

            var loadingResult = await _assetsStorageLoader.Load(parameters, stopToken);

            // A successful load still reports false if cancellation arrived while it ran.
            return !stopToken.IsCancellationRequested && loadingResult;
        }

        private string GetDynamicAssetKey(string challengeId) => 
            _configProvider.GetMilestoneIconsAssetKey(challengeId);
    }
}

/*
 * Loads the assets for one key into the milestone icons storage. Load resolves the asset names
 * under the key. InitializeAssetsInternal skips names the storage already holds, starts all
 * remaining downloads together, waits for them all and stores each stream wrapped by the asset
 * info factory. The result is false when cancellation was requested and true otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.LevelRushRally.API.DynamicAssets;
using BRITEVEX.LevelRushRally.Arena.Loading.Loader.Parameters;
using BRITEVEX.LevelRushRally.Common.Storage;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters;
using XLog;

namespace BRITEVEX.LevelRushRally.Arena.Loading.Loader
{
    public class LevelRushRallyAssetsStorageLoader: ILoader, ILevelRushRallyAssetsStorageLoader
    {
        private readonly IDynamicAssetsService _assetsService;
        private readonly ILevelRushRallyMilestoneIconsStorageMutable _storage;
        private readonly IAssetInfoFactory _assetInfoFactory;

        public LevelRushRallyAssetsStorageLoader(IDynamicAssetsService assetsService, 
                                                 ILevelRushRallyMilestoneIconsStorageMutable storage,
                                                 IAssetInfoFactory assetInfoFactory)
        {
            _assetsService = assetsService;
            _storage = storage;
            _assetInfoFactory = assetInfoFactory;
        }

        public bool CanLoad(ILoaderParameters parameters)
        {
            // A null or empty AssetKey makes the loader decline the parameters.
            return parameters is LevelRushRallyAssetsStorageLoaderParameters && !parameters.IsEmpty;
        }

        public Task<bool> Load(LevelRushRallyAssetsStorageLoaderParameters parameters, CancellationToken token)
        {
            // The typed overload only forwards to the interface method.
            return Load((ILoaderParameters)parameters, token);
        }

        public async Task<bool> Load(ILoaderParameters parameters, CancellationToken token)
        {
            // The cast relies on CanLoad having accepted these parameters.
            var loaderParameters = (LevelRushRallyAssetsStorageLoaderParameters)parameters;

            var assetIds = new[] { loaderParameters.AssetKey };
            var assetNames = _assetsService.GetAssetNames(assetIds);
            
            return await InitializeAssetsInternal(assetIds, assetNames, token);
        }
        
        private async Task<bool> InitializeAssetsInternal(string[] assetIds, string[] assetNames, CancellationToken cancellationToken)
        {
            // remove saved assets
            assetNames = assetNames.Where(an => _storage.GetAsset(an) == null).ToArray();

            // prepare loading tasks
            var assetsLoadingTaskMap = assetNames.Select(an => 
                new KeyValuePair<string, Task<System.IO.Stream>>(an,
                _assetsService.GetAssetWithCache<System.IO.Stream>(assetIds, an, cancellationToken))).ToArray();
            
            // await loading finish
            await Task.WhenAll(assetsLoadingTaskMap.Select(kvp=>kvp.Value));

            if (cancellationToken.IsCancellationRequested)
                return false;

            // Reading Result cannot block here because every task has already completed.
            var resultItems = assetsLoadingTaskMap.Select(kvp => _assetInfoFactory.Create(kvp.Key, kvp.Value.Result))
                .ToList();
            
            // save assets
            foreach (var assetInfo in resultItems)
            {
                _storage.SetAsset(assetInfo);
            }
            
            return true;
        }
    }
}

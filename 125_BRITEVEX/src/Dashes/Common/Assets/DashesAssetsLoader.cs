/*
 * Warms the remote assets of one dashes feature asset. For each configuration whose Asset matches,
 * it starts the tagged static request at once. Only when the configuration's asset keys pass
 * validation does it refresh the dynamic asset cache and then fetch each image key as a stream. A
 * configuration finishes when its dynamic branch and then its static request are done, and Load
 * finishes when all matching configurations have.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Dashes.Common.Assets
{
    public class DashesAssetsLoader
    {
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IDashesAssetsConfiguration[] _configurations;

        public DashesAssetsLoader(
            IRemoteAssetsHandler remoteAssetsHandler,
            IDynamicAssetsService dynamicAssetsService,
            IDashesAssetsConfiguration[] configurations)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _dynamicAssetsService = dynamicAssetsService;
            _configurations = configurations;
        }

        public async Task Load(DashesFeatureAsset asset, CancellationToken token)
        {
            // With no matching configuration, Task.WhenAll gets an empty set and completes at
            // once.
            await Task.WhenAll(_configurations.Where(c => c.Asset == asset)
                .Select(config => LoadInternal(config, token)));
        }
        
        private async Task LoadInternal(IDashesAssetsConfiguration config, CancellationToken token)
        {
            // Started before the dynamic branch, so the static request runs alongside it rather
            // than after it.
            var staticAssetsTask = _remoteAssetsHandler.RequestAndWait(config.AssetTag, token);
            // A completed placeholder keeps the final await valid when the keys are invalid and no
            // dynamic work runs.
            var dynamicAssetsTask = Task.CompletedTask as Task;

            if (AssetIdValidationModel.AreValid(config.AssetKeys))
            {
                dynamicAssetsTask = _dynamicAssetsService
                    .UpdateAssetsCacheIfNeeded(config.AssetKeys)
                    .ThenAsync(() => RunDynamicAssetsTasks(config, token), token);
            }

            await dynamicAssetsTask.Then(() => staticAssetsTask, token);
        }

        private Task RunDynamicAssetsTasks(IDashesAssetsConfiguration config, CancellationToken token)
        {
            var tasks = new List<Task>();

            foreach (var key in config.AssetImageKeys)
            {
                tasks.Add(_dynamicAssetsService.GetAssetWithCache<System.IO.Stream>(config.AssetKeys, key, token));
            }

            // The fetched streams are not kept; only their completion is awaited, and an empty
            // AssetImageKeys gives an already completed task.
            return Task.WhenAll(tasks);
        }
    }
}

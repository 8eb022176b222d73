/*
 * Prepares one UI flow's assets. It looks up the flow's configuration and starts the static remote
 * request for its asset tag. At the same time it refreshes the dynamic-asset cache for the
 * auction's asset ids and then fetches each configured media asset. Both branches are joined with
 * WhenAll, and the result is then taken from the static request's task.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.Auctions.View.AssetConfigs;
using BRITEVEX.Auctions.Helpers;
using BRITEVEX.Auctions.Service;
using BRITEVEX.DynamicAssets.API;
using Monosyne.Ext;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using static System.String;

namespace BRITEVEX.Auctions.View.Loader
{
    public class AuctionsAssetsLoader : IAuctionsAssetsLoader
    {
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IAuctionsService _auctionsService;
        private readonly IAuctionsAssetsFormatter _formatter;
        private readonly IAuctionsAssetsLoaderConfiguration _configuration;

        public AuctionsAssetsLoader(IRemoteAssetsHandler remoteAssetsHandler, IDynamicAssetsService dynamicAssetsService,
                                    IAuctionsService auctionsService, IAuctionsAssetsFormatter formatter,
                                    IAuctionsAssetsLoaderConfiguration configuration)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _dynamicAssetsService = dynamicAssetsService;
            _auctionsService = auctionsService;
            _formatter = formatter;
            _configuration = configuration;
        }

        public Task<bool> Load(string flowName, CancellationToken token, string[] additionalAssetsIds = null)
        {
            // An unknown flow name throws here, before any request starts.
            var config = _configuration.Get(flowName);

            // The dynamic lookup ids always include the auction's asset id and the current item's
            // asset id, with any extra ids appended after them.
            var assetIds = new[] { _auctionsService.InfoModel.AssetId, _auctionsService.InfoModel.CurrentItem.AssetId };
            if(!EnumerableExt.IsNullOrEmpty(additionalAssetsIds))
                assetIds = assetIds.Concat(additionalAssetsIds).ToArray();

            var staticAssetsTask = _remoteAssetsHandler.RequestAndWait(config.AssetTag, token);
            
            // ThenAsync makes the media fetches wait for the cache update, while the static
            // request already runs.
            var dynamicTasks = _dynamicAssetsService.UpdateAssetsCacheIfNeeded(assetIds).ThenAsync(() => RunDynamicAssetsTasks(assetIds, config, token), token);

            return Task.WhenAll(staticAssetsTask, dynamicTasks).ThenIf(PredicateHelper.True, () => staticAssetsTask, false, token);
        }

        private Task RunDynamicAssetsTasks(string[] assetIds, ConfigItem config, CancellationToken token)
        {
            var tasks = new System.Collections.Generic.List<Task>();
            // One cached fetch is started per media asset. Each name goes through Format first so
            // "{traderLevel}" is resolved. The returned streams are not kept; only completion is
            // awaited.
            foreach (var asset in config.MediaAssets)
            {
                tasks.Add(_dynamicAssetsService.GetAssetWithCache<System.IO.Stream>(assetIds, _formatter.Format(asset), token));
            }
            return Task.WhenAll(tasks);
        }
    }
}

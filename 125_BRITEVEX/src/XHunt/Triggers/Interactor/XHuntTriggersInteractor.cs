/*
 * Loads the trigger list and the remote text and image assets that describe each trigger, then
 * stores them for the triggers screen. LoadData only forwards to the load-triggers command.
 * LoadDynamicAssets refreshes the asset cache for all trigger asset ids at once. It then walks the
 * triggers one after another, fetching each trigger's name, description and description image
 * concurrently. The collected entries go to the asset storage in a single call, and only when the
 * loop finishes without cancellation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Sprite;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Storage;
using BRITEVEX.XHunt.Triggers.Model;

namespace BRITEVEX.XHunt.Triggers.Interactor
{
    internal class XHuntTriggersInteractor : IXHuntTriggersInteractor
    {
        private readonly IXHuntDynamicAssetProvider _provider;
        private readonly IXHuntTriggersAssetStorageMutable _storage;
        private readonly IDynamicAssetsService _assetsService;
        private readonly IXHuntConfigProvider _huntConfigProvider;
        private readonly IXHuntLoadTriggersDataCommand _loadTriggersData;
        private readonly IRemoteAssetsHandler _assetsHandler;

        public XHuntTriggersInteractor(
            IXHuntDynamicAssetProvider provider,
            IXHuntTriggersAssetStorageMutable storage,
            IDynamicAssetsService assetsService,
            IXHuntConfigProvider huntConfigProvider,
            IXHuntLoadTriggersDataCommand loadTriggersData,
            IRemoteAssetsHandler assetsHandler)
        {
            _provider = provider;
            _storage = storage;
            _assetsService = assetsService;
            _huntConfigProvider = huntConfigProvider;
            _loadTriggersData = loadTriggersData;
            _assetsHandler = assetsHandler;
        }

        public Task<IReadOnlyList<XHuntChaseTriggerConfig>> LoadData(CancellationToken cancellationToken)
        {
            return _loadTriggersData.Execute(cancellationToken);
        }

        public async Task<bool> LoadDynamicAssets(
            IReadOnlyList<XHuntChaseTriggerConfig> triggers, CancellationToken cancellationToken)
        {
            // All asset ids are collected up front so the cache is refreshed in one call before
            // the per-trigger reads use the cached lookups.
            var assetIds = triggers.Select(t => _huntConfigProvider.GetTriggersAssetId(t.TriggerId)).ToArray();
            await _assetsService.UpdateAssetsCacheIfNeeded(assetIds);
            // The cache update gets no token, so cancellation is only noticed once it returns.
            if (cancellationToken.IsCancellationRequested)
            {
                return false;
            }

            // Built locally and stored at the end, so a cancelled run returns false and leaves the
            // storage untouched; Add throws if two triggers share a TriggerId.
            var assetInfos = new Dictionary<string, XHuntTriggersAssetInfo>();
            foreach (var trigger in triggers)
            {
                var assetId = _huntConfigProvider.GetTriggersAssetId(trigger.TriggerId);
                var nameTask = _assetsService.GetTextAssetWithCache(assetId, "trigger_name",
                    cancellationToken);
                var descTask = _assetsService.GetTextAssetWithCache(assetId, "trigger_desc",
                    cancellationToken);
                var descImageTask = _assetsService.GetMediaUrlAssetWithCache(assetId, "trigger_desc_image",
                    cancellationToken);

                await Task.WhenAll(nameTask, descTask, descImageTask);
                if (cancellationToken.IsCancellationRequested)
                {
                    return false;
                }

                // The argument order matches the constructor's description, descriptionUrl, name
                // order, not the order of the properties.
                var assetInfo = new XHuntTriggersAssetInfo(descTask.Result, descImageTask.Result,
                    nameTask.Result);
                assetInfos.Add(trigger.TriggerId, assetInfo);
            }

            // An empty trigger list still reaches this point, stores an empty dictionary and
            // returns true.
            _storage.SetAssets(assetInfos);
            return true;
        }

        public SpriteFrameSheet TriggersBackgroundAssetUrl => _provider.GetImage("xhunt_triggers_bg");
    }
}

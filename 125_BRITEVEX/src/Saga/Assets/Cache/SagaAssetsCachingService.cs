/*
 * Registers the saga's asset-caching triggers with the remote caching service, which fetches saga
 * assets when given events fire. Nothing is registered until Initialize runs. Each chained call
 * ties an event topic and event name to an asset tag or to a callback. The info pages callback
 * goes through the dynamic assets service and passes the DisposeToken from the base type.
 */
using SF.Common.Utils;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets.Cache;
using BRITEVEX.Saga.Assets;
using BRITEVEX.Saga.Assets.Settings;

namespace BRITEVEX.Saga.Assets.Cache
{
    public class SagaAssetsCachingService : DisposableType
    {
        /// <summary>
        /// 20000 ms is 20 seconds. Island assets are cached that long after the arena's ArenaReady
        /// event.
        /// </summary>
        private const int WorldAssetsCacheDelayMs = 20000;

        private readonly IRemoteAssetsCachingService _cachingService;

        private readonly IDynamicAssetsService _dynamicAssetsService;

        public SagaAssetsCachingService(IRemoteAssetsCachingService cachingService, IDynamicAssetsService dynamicAssetsService)
        {
            _cachingService = cachingService;
            _dynamicAssetsService = dynamicAssetsService;
        }

        public void Initialize()
        {
            _cachingService
                .CacheOnEventWithDelay("BRITEVEX.Arena", "ArenaReady", SagaAssetTags.Island, WorldAssetsCacheDelayMs)
                .CacheOnEvent("SagaTopicInternal", "WidgetOpenedInSimpleMachine", SagaAssetTags.Island)
                .CacheOnEvent("SagaTopicInternal", "WorldMapOpened", SagaAssetTags.InfoPopup)
                .CacheOnEvent("SagaTopicInternal", "WorldMapOpened", CacheInfoPages);
        }

        private void CacheInfoPages()
        {
            // GetInfoPagesList() with no count yields the default six names, info_page_1 to
            // info_page_6, all fetched under the common saga asset key.
            _dynamicAssetsService.GetMediaAssetsWithCache(SagaAssetSetting.CommonAssetKey, SagaDynamicAssets.GetInfoPagesList(), DisposeToken, false);
        }
    }
}

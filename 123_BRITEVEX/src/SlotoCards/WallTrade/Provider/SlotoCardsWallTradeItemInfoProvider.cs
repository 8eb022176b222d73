/*
 * Builds wall trade item info for a card, where the item id is the card id and the group id is the
 * album id. GetInfo starts the asset request and the album fetch together and waits for both. It
 * then checks the card, the assets and the external card view manager in that order, logging and
 * throwing on any failure. Album fetches are cached as tasks per album id, and the whole cache is
 * dropped when a call brings a different cache token.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.API.Service;
using BRITEVEX.SlotoCards.WallTrade.Model;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.SlotoCards.WallTrade.Provider
{
    public class SlotoCardsWallTradeItemInfoProvider
        : IWallTradeItemInfoProvider
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SlotoCardsWallTradeItemInfoProvider");

        private readonly ICollectiblesAlbumService _albumService;

        private readonly IRemoteAssetsHandler _assetsHandler;

        private readonly IExternalCardViewManager _cardViewManager;

        private long _lastCacheToken;

        /// <summary>
        /// Holds tasks rather than results, so callers asking for the same album while its request
        /// is running share that request.
        /// </summary>
        private readonly ConcurrentDictionary<int /* AlbumId */, Task<AlbumModel>> _cache 
            = new ConcurrentDictionary<int, Task<AlbumModel>>();

        public SlotoCardsWallTradeItemInfoProvider(
            ICollectiblesAlbumService albumService, 
            IRemoteAssetsHandler assetsHandler, 
            IExternalCardViewManager cardViewManager)
        {
            _albumService = albumService;
            _assetsHandler = assetsHandler;
            _cardViewManager = cardViewManager;
        }

        public async Task<IWallTradeItemInfoModel> GetInfo(int itemId, int itemGroupId, long cacheToken)
        {
            // Zero is treated as a missing album id.
            if (itemGroupId == 0)
            {
                Log.Error("Message payload for SlotoCards does not contains ItemGroupId (AlbumId). Building empty IWallMessageModel");
                throw new InvalidOperationException("Message payload for SlotoCards does not contains ItemGroupId (AlbumId). Building empty IWallMessageModel");
            }

            Task<bool> assetsLoadingTask = _assetsHandler.RequestAndWait("wall_sloto_cards");

            // _lastCacheToken starts at 0. After a call with token 5, another call with token 5
            // reuses the cached albums, while token 6 clears them and becomes the new token.
            if(_lastCacheToken != cacheToken)
            {
                ClearCache(cacheToken);
            }
            Task<AlbumModel> albumTask = GetAlbumTask(itemGroupId);

            // If either task fails, the await rethrows that failure before any check below runs.
            await Task.WhenAll(assetsLoadingTask, albumTask);

            AlbumModel album = albumTask.Result;

            // Card presence is checked before the asset result, so a missing card is reported even
            // when the assets also failed.
            if (!album.HasCard(itemId))
            {
                Log.Error($"Can not GetInfo for card, album state does not contains card. AlbumId={itemGroupId}, CardId={itemId}");
                throw new InvalidOperationException($"Can not GetInfo for card, album state does not contains card. AlbumId={itemGroupId}, CardId={itemId}");
            }

            if (!assetsLoadingTask.Result)
            {
                Log.Error("Can not GetInfo for card, assets for small card not loaded");
                throw new InvalidOperationException("Can not GetInfo for card, assets for small card not loaded");
            }

            // Initializes the card view manager with only this album before the model is returned.
            if(!await InitExternalCardViewManager(album.Id))
            {
                Log.Error("ExternalCardViewManager.Initialize() return false.");
                throw new InvalidOperationException("ExternalCardViewManager.Initialize() return false.");
            }

            CardModel card = album.FindCard(itemId);

            return new WallTradeItemInfoModel(
                card.Name,
                new WallTradeCardItemAmountModel(card.Count),
                card);
        }

        private Task<bool> InitExternalCardViewManager(int albumId)
        {
            int[] externalAlbums = new int[] { albumId };
            return _cardViewManager.Initialize(externalAlbums);
        }

        private Task<AlbumModel> GetAlbumTask(int albumId)
        {
            Task<AlbumModel> task;
            if (_cache.TryGetValue(albumId, out task))
            {
                // Only a faulted task is replaced; running, completed or canceled tasks are
                // returned as they are.
                if (!task.IsFaulted)
                {
                    return task;
                }
            }

            task = _albumService.GetAlbum(albumId, SlotoCardModelFullness.SmallWithNotOwned);
            // Overwrites any faulted entry for this album.
            _cache[albumId] = task;
            return task;
        }

        private void ClearCache(long cacheToken)
        {
            _lastCacheToken = cacheToken;
            _cache.Clear();
        }

        public GameFeature Feature => GameFeature.SlotoCards;
    }
}

/*
 * Looks up a card's name for wall trade status from its album, fetching the album with name-only
 * fullness on every call and caching nothing. It never throws for bad ids: a zero album id or a
 * card missing from the album is logged and yields an empty string.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCards.API.Service;
using BRITEVEX.Wall.API.WallTrade;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCards.WallTrade.Provider
{
    public class SlotoCardsWallTradeStatusInfoProvider 
        : IWallTradeStatusInfoProvider
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SlotoCardsWallTradeStatusInfoProvider");

        private readonly ICollectiblesAlbumService _albumService;

        public SlotoCardsWallTradeStatusInfoProvider(
            ICollectiblesAlbumService albumService)
        {
            _albumService = albumService;
        }

        public async Task<string> GetItemName(int itemId, int itemGroupId)
        {
            if(itemGroupId == 0)
            {
                Log.Error("Message payload for SlotoCards does not contains ItemGroupId (AlbumId). Building empty string for Item name");
                return string.Empty;
            }

            // Exceptions from the album request are not caught here and surface through the
            // returned task.
            var album = await _albumService.GetAlbum(itemGroupId, SlotoCards.API.Model.SlotoCardModelFullness.NameOnly);

            if (!album.HasCard(itemId))
            {
                Log.Error($"Can not GetCardName for card, album config does not contains card. AlbumId={itemGroupId}, CardId={itemId}");
                return string.Empty;
            }

            return album.FindCard(itemId).Name;
        }

        public GameFeature Feature => GameFeature.SlotoCards;
    }
}

using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCards.API.Service
{
    /// <summary>
    /// The legacy album over the collectibles server's album calls (SlotoCardsV2's album service): its sets and cards from
    /// the album's config; with SmallWithNotOwned, the counts the player holds from the album's state as well. An album
    /// the server does not answer is AlbumModel.Empty. A card type the legacy types do not name is Regular.
    /// </summary>
    public class CollectiblesAlbumService : ICollectiblesAlbumService
    {
        private readonly IAlbumService _albumService;

        public CollectiblesAlbumService(IAlbumService albumService)
        {
            _albumService = albumService;
        }

        public async Task<AlbumModel> GetAlbum(int albumId, SlotoCardModelFullness fullness)
        {
            var config = await _albumService.GetAlbumConfig(albumId);
            if (config?.sets == null)
                return AlbumModel.Empty;

            var state = fullness == SlotoCardModelFullness.SmallWithNotOwned
                ? await _albumService.GetAlbumState(albumId, 0)
                : null;

            var sets = config.sets.Select(set => BuildSet(config.id, set, state)).ToArray();
            return new AlbumModel(config.id, config.name ?? string.Empty, 0, config.titleLogoUrl ?? string.Empty,
                config.imageUrl ?? string.Empty, 0, sets);
        }

        private static SetModel BuildSet(int albumId, SetConfigDto set, AlbumStateDto state)
        {
            var frameColor = new Color((byte)(set.cardFrameColor >> 16), (byte)(set.cardFrameColor >> 8), (byte)set.cardFrameColor);
            var setState = state?.Sets?.FirstOrDefault(s => s.Id == set.id);
            var cards = (set.cards ?? new CardConfigDto[0]).Select(card => new CardModel(card.id, card.name ?? string.Empty,
                    albumId, set.id, ToCardType(card.type), card.rareness, card.imageUrl ?? string.Empty, frameColor)
                {
                    Count = setState?.Cards?.FirstOrDefault(c => c.Id == card.id)?.Count ?? 0,
                    IsNew = card.isNew,
                    IsTradable = card.isTradable
                })
                .ToArray();
            return new SetModel(set.id, albumId, set.name ?? string.Empty, set.branded, 0, set.titleLogoUrl ?? string.Empty,
                set.backgroundUrl ?? string.Empty, 0, cards, new BundleReward[0]);
        }

        private static SlotoCardType ToCardType(string type)
        {
            return Enum.TryParse(type, true, out SlotoCardType cardType) ? cardType : SlotoCardType.Regular;
        }
    }
}

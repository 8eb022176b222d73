/*
 * Builds an AlbumConfig, with its set and card configs, from an album DTO, the list of limited
 * cards, per-set extra-reward URLs and extended card texts. Build stores the limited list and the
 * extended texts in fields and then maps each set. Each set's packed frame colour is split into a
 * colour that all of its cards share, and its image URL goes through the URL resolver. Each card
 * reads those stored fields for its limited flag and texts. Build overwrites this shared state, so
 * calls to Build must not overlap on one instance.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public class AlbumConfigBuilder : IAlbumConfigBuilder
    {
        private readonly CardTypeConverter _cardTypeConverter;
        private readonly IAlbumUrlResolver _albumUrlResolver;
        /// <summary>
        /// Set on every Build call and read by GetExtendedCardInfo. It may be null, and then every
        /// card keeps its DTO texts.
        /// </summary>
        private Dictionary<int, ExtendedCardInfoDto> _extendedCardsInfo;
        /// <summary>
        /// Set on every Build call. When it is null, no card is limited.
        /// </summary>
        private LimitedCardsDto _limitedCardsDto;

        public AlbumConfigBuilder(CardTypeConverter cardTypeConverter, IAlbumUrlResolver albumUrlResolver)
        {
            _cardTypeConverter = cardTypeConverter;
            _albumUrlResolver = albumUrlResolver;
        }

        public AlbumConfig Build(AlbumConfigDto dto,
            LimitedCardsDto limitedCardsDto,
            Dictionary<int, string> setsExtraRewardUrls,
            Dictionary<int, ExtendedCardInfoDto> extendedCardsInfo)
        {
            _limitedCardsDto = limitedCardsDto;
            _extendedCardsInfo = extendedCardsInfo;
            // Every set id in dto.sets must be a key of setsExtraRewardUrls, because the
            // dictionary indexer throws KeyNotFoundException for a missing key.
            var setConfigs = dto.sets.Select(s => CreateSetConfig(s, dto.id, setsExtraRewardUrls[s.id])).ToArray();
            return new AlbumConfig(dto.id, dto.name, setConfigs, dto.imageUrl, dto.titleLogoUrl, dto.craftingAvailable);
        }

        private SetConfig CreateSetConfig(SetConfigDto dto, int albumId, string extraRewardAssetUrl)
        {
            var color = dto.cardFrameColor;
            // The red, green and blue bytes are unpacked from the low 24 bits. For example,
            // 0x336699 gives R=0x33 (51), G=0x66 (102) and B=0x99 (153). Any bits above bit 23 are
            // ignored.
            var colorFrame = new Monosyne.Color(
                System.Convert.ToByte((color >> 16) & 255),
                System.Convert.ToByte((color >> 8) & 255),
                System.Convert.ToByte(color & 255));

            var cardConfigs = dto.cards.Select(c => CreateCardConfig(c, colorFrame, albumId)).ToArray();
            var imageUrl = _albumUrlResolver.GetAlbumSetImageUrl(dto.id, dto.imageUrl);

            return new SetConfig(dto.id, dto.name, cardConfigs, imageUrl, dto.backgroundUrl, dto.titleLogoUrl, dto.branded, extraRewardAssetUrl);
        }

        private CardConfig CreateCardConfig(CardConfigDto dto, Monosyne.Color frameColor, int albumId)
        {
            var limited = _limitedCardsDto != null && _limitedCardsDto.cards.Contains(dto.id);
            var type = _cardTypeConverter.ConvertToCardType(dto.type);
            var extendedCardInfo = GetExtendedCardInfo(dto.id);
            // When an extended entry exists, all three texts come from it, even if one of its
            // fields is empty. Otherwise all three come from the card DTO.
            var cardName = extendedCardInfo != null ? extendedCardInfo.cardName : dto.name;
            var howToGet = extendedCardInfo != null ? extendedCardInfo.howToGet : dto.howToGet;
            var didYouKnow = extendedCardInfo != null ? extendedCardInfo.didYouKnow : dto.didYouKnow;
            
            return new CardConfig(dto.id, cardName, dto.setId, albumId, dto.imageUrl, dto.isTradable, dto.rareness, didYouKnow, howToGet, type, frameColor, limited);
        }

        private ExtendedCardInfoDto GetExtendedCardInfo(int cardId)
        {
            // Returns null when there is no dictionary or the card id is not a key in it, so
            // callers fall back to the DTO texts.
            if (_extendedCardsInfo != null && _extendedCardsInfo.ContainsKey(cardId))
            {
                return _extendedCardsInfo[cardId];
            }
            return null;
        }
    }
}

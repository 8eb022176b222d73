/*
 * Builds the state of a shiny album: sets and cards come from the shiny config, and counts and new
 * flags come from the DTO, matched by id. Each shiny card takes its type from the regular card it
 * maps to through ShinyCardsMap, so it carries the same type as that regular card. No
 * ShinyVersionInfo is attached here.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    internal class ShinyShinyAlbumStateBuilder : IShinyShinyAlbumStateBuilder
    {
        public AlbumState Build(
            AlbumStateDto albumStateDto,
            AlbumConfig shinyAlbumConfig,
            AlbumConfig regularAlbumConfig,
            ShinyAlbumInfo shinyAlbumInfo,
            int iteration)
        {
            var sets = shinyAlbumConfig.Sets
                .Select(setConfig =>
                CreateSet(albumStateDto, setConfig, regularAlbumConfig, shinyAlbumInfo))
                .ToArray();
            return new AlbumState(shinyAlbumConfig, sets, iteration);
        }
        
        public SetState CreateSet(
            AlbumStateDto albumDto,
            SetConfig setConfig,
            AlbumConfig regularAlbumConfig,
            ShinyAlbumInfo shinyAlbumInfo)
        {
            var setDto = albumDto.Sets
                .FirstOrDefault(s => s.Id == setConfig.Id);
            var cards = setConfig.Cards
                .Select(cardConfig =>
                CreateCard(setDto, cardConfig, regularAlbumConfig, shinyAlbumInfo))
                .ToArray();
            var availableCount = cards.Count(c => c.Count == 0);
            return new SetState(setConfig, cards, availableCount);
        }
        
        public CardState CreateCard(
            SetStateDto setDto,
            CardConfig cardConfig,
            AlbumConfig regularAlbumConfig,
            ShinyAlbumInfo shinyAlbumInfo)
        {
            // A miss is detected by checking cardInfo for null rather than by the returned bool.
            // shinyAlbumInfo is dereferenced here, so it must not be null.
            shinyAlbumInfo.ShinyCardsMap.TryGetByShinyId(cardConfig.Id, out var cardInfo);
            CardConfig regularCardConfig = null;
            if (cardInfo != null)
            {
                regularCardConfig = regularAlbumConfig.GetCard(cardInfo.RegularCardId);
            }

            var cardDto = setDto?.Cards.FirstOrDefault(c => c.Id == cardConfig.Id);
            if (cardDto != null)
            {
                // Falls back to the shiny card's own type when the card is unmapped or GetCard
                // returns null.
                return new CardState(cardConfig, cardDto.Count, cardDto.IsNew, null, regularCardConfig?.Type ?? cardConfig.Type);
            }
            return new CardState(cardConfig, 0, false, null, regularCardConfig?.Type ?? cardConfig.Type);
        }
    }
}

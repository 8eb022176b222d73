/*
 * Builds a regular album's state the same way AlbumStateBuilder does, and also attaches to each
 * card a ShinyVersionInfo for its mapped shiny card when one is known. Sets and cards come from
 * the config in order, and the DTO, matched by id, supplies counts and new flags. Cards absent
 * from the DTO default to count 0 and not new. availableCount still counts only regular cards at
 * count 0, so shiny data does not change progress.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    internal class ShinyRegularAlbumStateBuilder : IShinyRegularAlbumStateBuilder
    {
        public AlbumState Build(
            AlbumStateDto albumStateDto,
            AlbumConfig albumConfig,
            ShinyAlbumState shinyAlbumState,
            int iteration)
        {
            var sets = albumConfig.Sets
                .Select(setConfig => CreateSet(albumStateDto, setConfig, shinyAlbumState))
                .ToArray();
            return new AlbumState(albumConfig, sets, iteration);
        }
        
        public SetState CreateSet(
            AlbumStateDto albumDto,
            SetConfig setConfig,
            ShinyAlbumState shinyAlbumState)
        {
            var setDto = albumDto.Sets
                .FirstOrDefault(s => s.Id == setConfig.Id);
            var cards = setConfig.Cards
                .Select(cardConfig => CreateCard(setDto, cardConfig, shinyAlbumState))
                .ToArray();
            var availableCount = cards.Count(c => c.Count == 0);
            return new SetState(setConfig, cards, availableCount);
        }
        
        public CardState CreateCard(
            SetStateDto setDto,
            CardConfig cardConfig,
            ShinyAlbumState shinyAlbumState)
        {
            ShinyVersionInfo shinyCardInfo = null;
            // Shiny info is attached only when a shiny state exists, the card belongs to that
            // state's regular album and the map knows the card. In every other case it stays null.
            if (shinyAlbumState != null
                && cardConfig.AlbumId == shinyAlbumState.RegularAlbumId
                && shinyAlbumState.CardsMap.TryGetByRegularId(cardConfig.Id, out var cardInfo))
            {
                var targetShinyCard = shinyAlbumState.State.GetCard(cardInfo.ShinyCardId);
                // An Active activity state marks the shiny version as available; any other state
                // gives false.
                var cardAvailable = cardInfo.State == ShinyCardActivityState.Active;
                shinyCardInfo = new ShinyVersionInfo(targetShinyCard, cardAvailable);
            }

            var cardDto = setDto?.Cards.FirstOrDefault(c => c.Id == cardConfig.Id);
            
            if (cardDto != null)
            {
                return new CardState(cardConfig, cardDto.Count, cardDto.IsNew, shinyCardInfo, cardConfig.Type);
            }
            return new CardState(cardConfig, 0, false, shinyCardInfo, cardConfig.Type);
        }
    }
}

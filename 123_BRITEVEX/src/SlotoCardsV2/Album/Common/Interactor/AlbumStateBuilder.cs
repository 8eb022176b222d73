/*
 * Builds an album's runtime state from its config plus the server DTO. The config decides which
 * sets and cards exist and in what order, while the DTO only supplies per-card counts and new
 * flags, matched by id. DTO entries whose ids are not in the config are ignored.
 */
using System.Linq;
using SF.Common.Logging;
using BRITEVEX.SlotoCards;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public class AlbumStateBuilder : IAlbumStateBuilder
    {
        public AlbumState Build(AlbumStateDto albumStateDto, AlbumConfig albumConfig, int iteration)
        {
            var sets = albumConfig.Sets
                .Select(setConfig => CreateSet(albumStateDto, setConfig))
                .ToArray();
            return new AlbumState(albumConfig, sets, iteration);
        }
        
        public SetState CreateSet(AlbumStateDto albumDto, SetConfig setConfig)
        {
            // A set missing from the DTO gives null here, so every card of that set gets count 0
            // and is not marked new.
            var setDto = albumDto.Sets
                .FirstOrDefault(s => s.Id == setConfig.Id);
            var cards = setConfig.Cards
                .Select(cardConfig => CreateCard(setDto, cardConfig))
                .ToArray();
            // Counts cards still missing. For example, a set of 9 cards with 3 at count 0 has
            // availableCount 3.
            var availableCount = cards.Count(c => c.Count == 0);
            return new SetState(setConfig, cards, availableCount);
        }
        
        public CardState CreateCard(SetStateDto setDto, CardConfig cardConfig)
        {
            var cardDto = setDto?.Cards.FirstOrDefault(c => c.Id == cardConfig.Id);
            if (cardDto != null)
            {
                return new CardState(cardConfig, cardDto.Count, cardDto.IsNew, null, cardConfig.Type);
            }
            return new CardState(cardConfig, 0, false, null, cardConfig.Type);
        }
    }
}

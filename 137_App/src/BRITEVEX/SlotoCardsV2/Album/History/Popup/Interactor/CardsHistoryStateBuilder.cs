using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor
{
    /// <summary>
    /// The history popup's state: the unseen count and each card received, newest first, with the date it came (the
    /// server's milliseconds) and the text of its trigger (the trigger itself when no text names it). A card of no loaded
    /// album is left out.
    /// </summary>
    internal class CardsHistoryStateBuilder : ICardsHistoryStateBuilder
    {
        public CardsHistoryState Build(RecentCardsState config, CardsHistoryDto dto, IEnumerable<CardState> cardStates,
            IReadOnlyDictionary<string, string> triggerTexts)
        {
            var cards = cardStates.GroupBy(card => card.Id).ToDictionary(group => group.Key, group => group.First());
            var history = (dto?.history ?? Array.Empty<CardsHistoryCardDto>())
                .Where(item => cards.ContainsKey(item.cardId))
                .OrderByDescending(item => item.timestamp)
                .Select(item => new CardsHistoryCardState(cards[item.cardId],
                    DateTimeOffset.FromUnixTimeMilliseconds(item.timestamp).UtcDateTime,
                    triggerTexts != null && item.triggerType != null && triggerTexts.TryGetValue(item.triggerType, out var text) ? text : item.triggerType))
                .ToArray();
            return new CardsHistoryState(config, history);
        }
    }
}

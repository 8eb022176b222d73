/*
 * Assembles CardsHistoryState synchronously from four inputs: the RecentCardsState produced by
 * IRecentCardsStateBuilder, the history DTO, a sequence of card states and the trigger texts
 * dictionary.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor
{
    internal interface ICardsHistoryStateBuilder
    {
        CardsHistoryState Build(RecentCardsState config, CardsHistoryDto dto, IEnumerable<CardState> cardStates, IReadOnlyDictionary<string, string> triggerTexts);
    }
}

using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.View;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.AlbumSetView
{
    /// <summary>
    /// The set's trade state for its cards: the state, the cooldown left (formatted) and the cards already asked for.
    /// </summary>
    public class AlbumSetItemTradeViewData
    {
        public AlbumSetItemTradeViewData(TradeViewState tradeViewState, string cooldown, IReadOnlyList<int> requestedCardIds)
        {
            TradeViewState = tradeViewState;
            Cooldown = cooldown;
            RequestedCardIds = requestedCardIds ?? new int[0];
        }

        public TradeViewState TradeViewState { get; }

        public string Cooldown { get; }

        public IReadOnlyList<int> RequestedCardIds { get; }
    }
}

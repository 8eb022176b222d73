/*
 * Holds the mutable trading data the interactor reads and writes: a reactive TradingState that
 * observers can follow, and the ordered list of card ids that were asked for. Ids are appended
 * without a duplicate check and stay until ResetRequestedCards clears them.
 */
using System.Collections.Generic;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.Storage
{
    internal class CardTradeInfoStorage : ICardTradeInfoStorageMutable
    {
        private readonly ReactiveProperty<TradingState> _tradingState;
        private readonly List<int> _requestedCardIds;

        public IReadOnlyProperty<TradingState> TradingState => _tradingState;
        /// <summary>
        /// Returns the live list, so later additions and clears show through any reference a caller
        /// already holds.
        /// </summary>
        public IReadOnlyList<int> RequestedCardIds => _requestedCardIds;

        public CardTradeInfoStorage()
        {
            _tradingState = new ReactiveProperty<TradingState>();
            _requestedCardIds = new List<int>();
        }

        public void SetTradingState(TradingState state)
        {
            _tradingState.Set(state);
        }

        public void AddRequestedCard(int cardId)
        {
            _requestedCardIds.Add(cardId);
        }

        public void ResetRequestedCards()
        {
            _requestedCardIds.Clear();
        }
    }
}

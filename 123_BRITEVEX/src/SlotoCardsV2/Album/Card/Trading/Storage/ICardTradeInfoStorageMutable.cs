/*
 * Write side of trade info storage: it sets the trading state, adds a requested card id and resets
 * the requested list.
 */
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Storage;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.Storage
{
    internal interface ICardTradeInfoStorageMutable : ICardTradeInfoStorage
    {
        void SetTradingState(Interactor.TradingState state);
        void AddRequestedCard(int cardId);
        void ResetRequestedCards();
    }
}

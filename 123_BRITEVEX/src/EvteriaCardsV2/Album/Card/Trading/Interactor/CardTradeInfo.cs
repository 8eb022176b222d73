/*
 * Immutable result of one card ask, built by CardTradingService.CreateCardTradeInfo: the card id,
 * how the request ended, and the trading state returned with it.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor
{
    internal class CardTradeInfo
    {
        public CardTradeInfo(int cardId, CardTradeRequestResult requestResult, TradingState tradingState)
        {
            CardId = cardId;
            RequestResult = requestResult;
            TradingState = tradingState;
        }

        public int CardId { get; }
        public CardTradeRequestResult RequestResult { get; }
        public TradingState TradingState { get; }
    }
}

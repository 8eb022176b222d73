/*
 * Service calls for trading: fetch the trading state and ask for a card by id, both async and
 * cancellable.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.Service
{
    internal interface ICardTradingService
    {
        Task<TradingState> GetTradingState(CancellationToken token = default);
        Task<CardTradeInfo> AskCard(int cardId, CancellationToken token = default);
    }
}

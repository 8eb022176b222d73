/*
 * Card trading state: a gifting enabled flag, an async, cancellable refresh of the reactive
 * trading state, asking for a card by id, and the requested card ids. Unlike
 * IAlbumSetTradingInteractor, it offers no reset of requested cards.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor
{
    internal interface ITradeStateInteractor
    {
        bool IsGiftingEnabled { get; }

        Task<TradingState> UpdateTradingState(CancellationToken token = default);
        IReadOnlyProperty<TradingState> TradingState { get; }
        Task<CardTradeInfo> AskCard(int cardId, CancellationToken token = default);
        IReadOnlyList<int> RequestedCards { get; }
    }
}

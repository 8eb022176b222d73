/*
 * Read side of trade info storage: the reactive trading state and the requested card ids.
 */
using System.Collections.Generic;
using SF.Common;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.Storage
{
    internal interface ICardTradeInfoStorage
    {
        IReadOnlyProperty<Interactor.TradingState> TradingState { get; }
        IReadOnlyList<int> RequestedCardIds { get; }
    }
}

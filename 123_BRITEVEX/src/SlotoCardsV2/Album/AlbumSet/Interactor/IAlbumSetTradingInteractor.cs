/*
 * Card trading for the current set: it refreshes the trading state and exposes it as a reactive
 * value, asks for a card by id and keeps the list of requested card ids until it is reset. The
 * refresh and the ask are async and cancellable.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor
{
    interface
        IAlbumSetTradingInteractor
    {
        IReadOnlyProperty<SetState> CurrentSet { get; }

        Task<TradingState> UpdateTradingState(CancellationToken token = default);
        IReadOnlyProperty<TradingState> TradingState { get; }
        IReadOnlyList<int> RequestedCards { get; }
        Task<CardTradeInfo> AskCard(int cardId, CancellationToken token = default);
        /// <summary>
        /// Empties the list that RequestedCards exposes.
        /// </summary>
        void ResetRequestedCards();
    }
}

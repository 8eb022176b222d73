/*
 * The set cards view raises card and ask-card clicks that carry a card id, and has an async,
 * cancellable initialization. It accepts card data flagged as initial or not, starts an awaitable
 * card transition, and shows the trading state together with the requested card ids.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.AlbumSetView;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction
{
    public interface IAlbumSetCardsView
    {
        event Action<int> CardClicked;
        event Action<int> AskCardClicked;

        Task<Unit> InitializeCardsView(CancellationToken token);
        void SetCards(AlbumSetCardsViewData viewData, bool initial);
        Task StartCardTransition();

        void SetTradingState(AlbumSetItemTradeViewData tradeViewData, IReadOnlyList<int> requestedCardIds);
    }
}

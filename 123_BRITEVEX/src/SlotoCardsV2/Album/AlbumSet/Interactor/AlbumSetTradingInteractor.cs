    /*
     * Connects the album-set screen to card trading: it calls ICardTradingService for remote
     * results and copies them into the shared trade-info storage, which its read-only properties
     * expose. The current set is passed through unchanged from the sets storage.
     */
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using SF.Common;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Storage;
    using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor;
    using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Service;
    using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Storage;
    using BRITEVEX.SlotoCardsV2.Album.Common.Model;

    namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor
    {
        internal class AlbumSetTradingInteractor : IAlbumSetTradingInteractor
        {
            private readonly ICardTradingService _tradingService;
            private readonly ICardTradeInfoStorageMutable _tradeInfoStorage;
            private readonly IAlbumSetsStorage _setsStorage;

            public AlbumSetTradingInteractor
            (
                ICardTradingService tradingService,
                ICardTradeInfoStorageMutable tradeInfoStorage,
                IAlbumSetsStorage setsStorage
            )
            {
                _tradingService = tradingService;
                _tradeInfoStorage = tradeInfoStorage;
                _setsStorage = setsStorage;
            }

            public IReadOnlyProperty<TradingState> TradingState => _tradeInfoStorage.TradingState;

            public IReadOnlyList<int> RequestedCards => _tradeInfoStorage.RequestedCardIds;

            public IReadOnlyProperty<SetState> CurrentSet => _setsStorage.CurrentSet;

            /// <summary>
            /// Fetches the trading state and stores it before returning it, so readers of
            /// TradingState see the same value the caller gets. If the call throws, storage is left
            /// unchanged.
            /// </summary>
            public async Task<TradingState> UpdateTradingState(CancellationToken token = default)
            {
                var state = await _tradingService.GetTradingState(token);
                _tradeInfoStorage.SetTradingState(state);

                return state;
            }

            /// <summary>
            /// Only a Success result records the card as requested and replaces the stored trading
            /// state with the one in the response. Any other result is returned with storage
            /// untouched.
            /// </summary>
            public async Task<CardTradeInfo> AskCard(int cardId, CancellationToken token = default)
            {
                var cardTradeInfo = await _tradingService.AskCard(cardId, token);
                if (cardTradeInfo.RequestResult == CardTradeRequestResult.Success)
                {
                    _tradeInfoStorage.AddRequestedCard(cardId);
                    _tradeInfoStorage.SetTradingState(cardTradeInfo.TradingState);
                }

                return cardTradeInfo;
            }

            /// <summary>
            /// Clears the requested-card list held in the shared storage, which RequestedCards
            /// exposes.
            /// </summary>
            public void ResetRequestedCards()
            {
                _tradeInfoStorage.ResetRequestedCards();
            }
        }
    }

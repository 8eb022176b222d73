/*
 * Sits between callers and the trading service and storage. The trading state and requested-card
 * list are read straight from storage. AskCard forwards to the service and records the card id and
 * returned trading state in storage only when the result is Success. UpdateTradingState does not
 * touch the service or the storage; it returns a new None state with zero cooldown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Controllers;
using SF.Common.UI;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Service;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Storage;
using BRITEVEX.SlotoCardsV2.Settings;
using BRITEVEX.SlotoCardsV2.Tutorial.Step;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor
{
    internal class TradingStateInteractor : ITradeStateInteractor
    {
        private readonly ICardTradingService _tradingService;
        private readonly ICardTradeInfoStorageMutable _tradeInfoStorage;
        private readonly IFeatureProvider _featureProvider;
        private readonly IGameSession _gameSession;

        public TradingStateInteractor(ICardTradingService tradingService, ICardTradeInfoStorageMutable tradeInfoStorage, 
            IFeatureProvider featureProvider, IGameSession gameSession)
        {
            _tradingService = tradingService;
            _tradeInfoStorage = tradeInfoStorage;
            _featureProvider = featureProvider;
            _gameSession = gameSession;
        }

        public IReadOnlyProperty<TradingState> TradingState => _tradeInfoStorage.TradingState;
        /// <summary>
        /// Gifting needs both the AlbumCardsGifting segment flag and a login mode that supports
        /// friend gifts; if either is false, gifting is off.
        /// </summary>
        public bool IsGiftingEnabled => _featureProvider.IsSegmentIdEnabled(GameFeature.AlbumCardsGifting) && _gameSession.LoginMode.SupportsFriendGifts ;
        public IReadOnlyList<int> RequestedCards => _tradeInfoStorage.RequestedCardIds;

        public Task<TradingState> UpdateTradingState(CancellationToken token = default)
        {
            // The result always has TradeAvailability.None and zero cooldown, so its AskAvailable
            // is false.
            return Task.FromResult(new TradingState(TradeAvailability.None, 0L));
        }

        public async Task<CardTradeInfo> AskCard(int cardId, CancellationToken token = default)
        {
            CardTradeInfo tradeInfo = await _tradingService.AskCard(cardId, token);
            // Failed or unknown results leave storage unchanged, so RequestedCards lists only
            // cards whose ask succeeded. Two successful asks for the same card add its id twice.
            if (tradeInfo.RequestResult == CardTradeRequestResult.Success)
            {
                _tradeInfoStorage.AddRequestedCard(tradeInfo.CardId);
                _tradeInfoStorage.SetTradingState(tradeInfo.TradingState);
            }

            return tradeInfo;
        }
    }
}

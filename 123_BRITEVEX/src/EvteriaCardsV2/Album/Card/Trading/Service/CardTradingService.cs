/*
 * Talks to the wall trade service to read the card-trading state and to ask for a card. Both
 * public methods first refresh wall availability. They call the wall only if it is available and
 * the token is not cancelled, and an AppException from that call is replaced by the model's Empty
 * value. The model is then turned into a TradingState by comparing its next-ask time with the
 * current UTC time. For asks, it is also turned into a CardTradeRequestResult by matching it
 * against the service's preset error models.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using SF.Common.Time;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.Service
{
    internal class CardTradingService : ICardTradingService
    {
        private readonly IWallTradeAskService _wallTradeService;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IDateTimeService _dateTimeService;

        public CardTradingService(IWallTradeAskService wallTradeService, IExecutionStrategies executionStrategies, IDateTimeService dateTimeService)
        {
            this._wallTradeService = wallTradeService;
            this._executionStrategies = executionStrategies;
            // Binds the wall trade service to the cards' trade feature, before any refresh or ask
            // call (the wall trades cards as SlotoCards; no wall-trade provider supports AlbumCards).
            this._wallTradeService.Init(GameFeature.SlotoCards);
            this._dateTimeService = dateTimeService;
        }

        /// <summary>
        /// The token is not passed to the refresh and is checked only after it. A cancelled token
        /// still yields a state, built from the Empty model.
        /// </summary>
        public async Task<TradingState> GetTradingState(CancellationToken token = default)
        {
            await _wallTradeService.RefreshAvailabilityOfWall();
            
            if (!token.IsCancellationRequested && _wallTradeService.IsAvailableWall)
            {
                // The wall call is wrapped in an execution strategy so that an AppException yields
                // the Empty model instead of failing the method.
                WallTradeFeatureAskInfoModel info = await Exec.AsyncBlock(() => _wallTradeService.GetTradeFeatureInfo())
                    .With(func => _executionStrategies.IgnoreException<AppException, WallTradeFeatureAskInfoModel>(func,
                        WallTradeFeatureAskInfoModel.Empty))
                    .Build();
                return CreateTradingStateWithModel(info);
            }

            return CreateTradingStateWithModel(WallTradeFeatureAskInfoModel.Empty);
        }

        public async Task<CardTradeInfo> AskCard(int cardId, CancellationToken token = default)
        {
            await _wallTradeService.RefreshAvailabilityOfWall();

            // The model stays Empty when the wall is unavailable or the token is cancelled, and
            // CreateCardTradeInfo then reports the result as Unknown.
            WallTradeFeatureAskModel askModel = WallTradeFeatureAskModel.Empty;
            if (_wallTradeService.IsAvailableWall && !token.IsCancellationRequested)
            {
                askModel = await Exec.AsyncBlock(() => _wallTradeService.AskItem(cardId)).With(func =>
                        _executionStrategies.IgnoreException<AppException, WallTradeFeatureAskModel>(func, WallTradeFeatureAskModel.Empty))
                    .Build();
            }

            return CreateCardTradeInfo(cardId, askModel);
        }

        private TradingState CreateTradingStateWithModel(WallTradeFeatureAskInfoModel infoModel)
        {
            return CreateTradingState(infoModel.NextAskTimestamp);
        }

        private TradingState CreateTradingState(DateTime nextAskTime)
        {
            // The cooldown is in ticks and clamped at zero. For example, a next-ask time 30
            // seconds ahead gives 300,000,000 ticks, while one in the past gives 0.
            long tradingCooldown = (nextAskTime - _dateTimeService.UtcNow()).Ticks;
            if (tradingCooldown < 0)
            {
                tradingCooldown = 0;
            }
            
            // Availability stays None whenever trading is disabled for the feature, whatever the
            // wall or cooldown. Otherwise an unavailable wall wins over cooldown, and Available
            // needs a zero cooldown.
            bool tradeEnabled = _wallTradeService.IsTradeForFeatureEnabled();
            TradeAvailability availability = TradeAvailability.None;
            if (tradeEnabled)
            {
                // IsAvailableWall reflects the refresh done at the start of the public call, and
                // an unavailable wall is reported as NotInClan.
                if (!_wallTradeService.IsAvailableWall)
                {
                    availability = TradeAvailability.NotInClan;
                }
                else if (tradingCooldown > 0)
                {
                    availability = TradeAvailability.Cooldown;
                }
                else
                {
                    availability = TradeAvailability.Available;
                }
            }

            return new TradingState(availability, tradingCooldown);
        }
        
        private CardTradeInfo CreateCardTradeInfo(int cardId, WallTradeFeatureAskModel infoModel)
        {

            // The state is built from the ask model's TimeToNextAskUtc, so failed asks also carry
            // a cooldown and availability.
            TradingState tradingState = CreateTradingState(infoModel.TimeToNextAskUtc);
            CardTradeRequestResult requestResult = CardTradeRequestResult.Success;
            
            // The result is chosen by comparing the model with the service's preset models using
            // ==; a model matching none of them counts as Success.
            if (infoModel == WallTradeFeatureAskModel.UserNotInClanError)
            {
                requestResult = CardTradeRequestResult.UserNotInClan;
            }
            else if (infoModel == WallTradeFeatureAskModel.CoolDownIsActiveError)
            {
                requestResult = CardTradeRequestResult.RequestAlreadySent;
            }
            else if (infoModel == WallTradeFeatureAskModel.Empty)
            {
                requestResult = CardTradeRequestResult.Unknown;
            }

            return new CardTradeInfo(cardId, requestResult, tradingState);
        }
    }
}

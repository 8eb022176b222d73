/*
 * Keeps the trading status on the album set cards view in step with the trading interactor. On
 * start it asks the interactor to refresh the trading state, and later redraws whenever that state
 * or the current set changes. A cooldown starts a countdown timer: each tick redraws the remaining
 * time, and expiry clears requested cards and refreshes again. Ask-card clicks are checked against
 * current availability before a request is sent behind an overlay. Any exception in these async
 * paths shows an error and completes the presenter.
 */
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.AlbumSetView;
using System;
using System.Threading.Tasks;
using Autofac;
using SF.Common;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Card.Trading.View;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter
{
    internal class AlbumSetTradeStatePresenter : PresenterBase
    {
        private readonly IAlbumSetTradingInteractor _interactor;
        private readonly IAlbumSetCardsView _view;
        /// <summary>
        /// Counts down the ask cooldown; restarted by SetupTimer and stopped in OnDispose.
        /// </summary>
        private readonly CountDownTimer _askRequestTimer;
        private readonly ITimeFormatter _timeFormatter;
        private readonly IOverlay _overlay;
        private readonly IFeatureProvider _featureProvider;

        public AlbumSetTradeStatePresenter(
            IAlbumSetTradingInteractor interactor,
            IAlbumSetCardsView view,
            CountDownTimer countDownTimer,
            ITimeFormatter timeFormatter,
            IOverlay overlay,
            IFeatureProvider featureProvider)
        {
            _interactor = interactor;
            _view = view;
            _askRequestTimer = countDownTimer;
            _timeFormatter = timeFormatter;
            _overlay = overlay;
            _featureProvider = featureProvider;
        }

        protected override Task OnInitialize()
        {
            // Subscribing first means that if the refresh below updates TradingState, the change
            // already reaches OnTradingStateChanged.
            Subscribe();
            InitializeTradingState();
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _askRequestTimer.Stop();
            Unsubscribe();
        }

        private void InitializeTradingState()
        {
            // Fire-and-forget refresh: the result is drawn by SetTradingState, and an exception
            // goes to OnException. This path redraws but does not start the timer.
            Observable
                .FromAsync(() => _interactor.UpdateTradingState(DisposeToken))
                .Then(SetTradingState, DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        private void SetTradingState(TradingState state)
        {
            var tradeViewState = GetViewState(state);
            // A null state is drawn with a cooldown of zero.
            var data = CreateTradeViewData(tradeViewState, state?.TradingCooldown ?? 0L);

            _view.SetTradingState(data, _interactor.RequestedCards);
        }

        /// <summary>
        /// Feature off gives NotTradable whatever the state. A null state gives AskNotAvailable.
        /// Available or NotInClan give AskAvailable. Cooldown gives AskInProgress only while
        /// TradingCooldown is above 0, otherwise AskAvailable. Any other availability stays
        /// AskNotAvailable.
        /// </summary>
        private TradeViewState GetViewState(TradingState state)
        {
            if (!_featureProvider.IsSegmentIdEnabled(GameFeature.ClanRewardPoints))
            {
                return TradeViewState.NotTradable;
            }

            var tradeViewState = TradeViewState.AskNotAvailable;
            if (state != null)
            {
                if (state.TradeAvailability == TradeAvailability.Available ||
                    state.TradeAvailability == TradeAvailability.NotInClan)
                {
                    tradeViewState = TradeViewState.AskAvailable;
                }
                else if (state.TradeAvailability == TradeAvailability.Cooldown)
                {
                    tradeViewState = state.TradingCooldown > 0 ? TradeViewState.AskInProgress : TradeViewState.AskAvailable;
                }
            }

            return tradeViewState;
        }

        private AlbumSetItemTradeViewData CreateTradeViewData(TradeViewState tradeViewState, long cooldown)
        {
            // The cooldown reaches the formatter as a tick count, matching the TimeSpan ticks that
            // OnTimerTick passes.
            var formattedTime = _timeFormatter.FormatTime(cooldown);
            return new AlbumSetItemTradeViewData(
                tradeViewState,
                formattedTime,
                _interactor.RequestedCards);
        }

        private void SetupTimer(TradingState state)
        {
            // Any running countdown is stopped first, so a new state without a cooldown leaves no
            // old countdown going.
            _askRequestTimer.Stop();
            if (state == null)
            {
                return;
            }

            if (state.TradeAvailability == TradeAvailability.Cooldown && state.TradingCooldown > 0)
            {
                // TradingCooldown is read as ticks and added to the current UTC time to get the
                // end moment; for example, 600000000 ticks ends 60 seconds from now.
                var ticksToEnd = DateTime.UtcNow.Add(TimeSpan.FromTicks(state.TradingCooldown));
                _askRequestTimer.ResetAndStart(ticksToEnd);
            }
        }

        private void OnTimerExpired()
        {
            // Requested cards are cleared before the refresh, so the redraw that follows reads the
            // cleared list.
            _interactor.ResetRequestedCards();
            InitializeTradingState();
        }

        private void OnTimerTick(TimeSpan timeSpan)
        {
            // Redraws with the remaining time from the timer rather than the cooldown stored in
            // the state.
            var tradeViewState = GetViewState(_interactor.TradingState.Value);
            var data = CreateTradeViewData(tradeViewState, timeSpan.Ticks);
            _view.SetTradingState(data, _interactor.RequestedCards);
        }

        private void OnTradingStateChanged(TradingState state)
        {
            // The only caller of SetupTimer, so only interactor state changes start or restart the
            // countdown.
            SetTradingState(state);
            SetupTimer(state);
        }

        /// <summary>
        /// The new set itself is not used; the view is redrawn from the interactor's current
        /// trading state.
        /// </summary>
        private void OnCurrentSetChanged(Common.Model.SetState state)
        {
            SetTradingState(_interactor.TradingState.Value);
        }

        #region Events

        private void Subscribe()
        {
            _interactor.TradingState.ValueChanged += OnTradingStateChanged;
            _interactor.CurrentSet.ValueChanged += OnCurrentSetChanged;
            _view.AskCardClicked += OnAskCardClicked;
            _askRequestTimer.Expire += OnTimerExpired;
            _askRequestTimer.Tick += OnTimerTick;            
        }

        private void Unsubscribe()
        {
            _interactor.TradingState.ValueChanged -= OnTradingStateChanged;
            _interactor.CurrentSet.ValueChanged -= OnCurrentSetChanged;
            _view.AskCardClicked -= OnAskCardClicked;
            _askRequestTimer.Expire -= OnTimerExpired;
            _askRequestTimer.Tick -= OnTimerTick;
        }

        private void OnAskCardClicked(int cardId)
        {
            Observable
                .FromAsync(() => AskCard(cardId))
                .Catch(OnException, DisposeToken);
        }

        /// <summary>
        /// Returns Unit in every branch to fit Observable.FromAsync. A null state does nothing,
        /// None and Cooldown just redraw, NotInClan opens the join-clan presenter, and any other
        /// availability sends the request.
        /// </summary>
        private async Task<Monosyne.Unit> AskCard(int cardId)
        {
            var state = _interactor.TradingState.Value;
            if (state == null)
            {
                return Monosyne.Unit.Nothing;
            }

            if (state.TradeAvailability == TradeAvailability.None ||
                state.TradeAvailability == TradeAvailability.Cooldown)
            {
                SetTradingState(state);
                return Monosyne.Unit.Nothing;
            }

            if (state.TradeAvailability == TradeAvailability.NotInClan)
            {
                AddChild<TradeJoinClanPresenter>();
                return Monosyne.Unit.Nothing;
            }

            // If AskCard throws, the HideOverlay below is skipped, and OnException hides the
            // overlay instead.
            _overlay.ShowOverlay();
            var result = await _interactor.AskCard(cardId, DisposeToken);
            _overlay.HideOverlay();
            // Checked after the overlay is hidden, so the overlay is removed even when the
            // presenter finished during the request.
            if (Completed)
            {
                return Monosyne.Unit.Nothing;
            }

            // Success and RequestAlreadySent both redraw from the state returned with the result;
            // a result value not named here leaves the view unchanged.
            if (result.RequestResult == CardTradeRequestResult.Success ||
                result.RequestResult == CardTradeRequestResult.RequestAlreadySent)
            {
                SetTradingState(result.TradingState);
            }
            else if (result.RequestResult == CardTradeRequestResult.UserNotInClan)
            {
                AddChild<TradeJoinClanPresenter>();
            }
            else if (result.RequestResult == CardTradeRequestResult.Fail)
            {
                AddChild<ErrorPresenter>();
            }

            return Monosyne.Unit.Nothing;
        }

        /// <summary>
        /// Shared error path for the refresh and ask flows: it hides the overlay, shows
        /// ErrorPresenter, and completes this presenter once that child finishes.
        /// </summary>
        private Task<Monosyne.Unit> OnException(Exception exception)
        {
            _overlay.HideOverlay();
            return AddChild<ErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken);
        }

        #endregion
    }
}

/*
 * Runs the click-for-reward mini game. After loading assets it fetches a preview, sets up the view
 * and shows it as a popup, counting hit clicks while a one-second timer counts down. When time
 * runs out, the click count is mapped to a wedge and sent for the reward. Collecting the reward
 * credits coins, may refresh the second currency and closes the popup with RewardCollected. Any
 * other popup result leads to a maintenance popup before completing. View events and the timer are
 * wired in CreateAndShowView and unwired in OnStop.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Core;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Exceptions;
using SF.Common.View;
using SF.Common.View.Components;
using SF.Common.View.RenvatraUI;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Calendar.API.Common;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.HeroesMiniGames.Model;
using BRITEVEX.HeroesMiniGames.Service;
using BRITEVEX.HeroesMiniGames.UI;
using BRITEVEX.HeroesMiniGames.UI.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.TextResources;
using BRITEVEX.ValuableRewardHub.UI;

namespace BRITEVEX.HeroesMiniGames.Controller
{
    public class HeroesClickForRewardMiniGameController : MiniGameControllerBase
    {
        #region Dependencies

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IHeroesClickForRewardMiniGameService _heroesClickForRewardMiniGameService;
        private readonly ICommandFactory _commandFactory;
        private readonly IBalance _balance;
        private readonly ISecondCurrencyBalanceService _balanceService;

        #endregion

        #region Fields

        private HeroesClickForRewardMiniGameView        _view;
        private HeroesClickForRewardMiniGamePreviewModel _heroesClickForRewardMiniGamePreviewModel;
        private HeroesClickForRewardMiniGameRewardModel  _heroesClickForRewardMiniGameRewardModel;
        private GameTimer                                _gameTimer;
        /// <summary>
        /// Incremented once per hit and never reset; GetWedgeId reads it when the timer ends.
        /// </summary>
        private int                                      _clickCount;
        /// <summary>
        /// Largest wedge threshold, used only as the maximum of the progress display.
        /// </summary>
        private int                                      _maxClickCount;
        /// <summary>
        /// Seconds left, decremented once per timer tick.
        /// </summary>
        private int                                      _gameTime;

        #endregion

        #region Construction

        public HeroesClickForRewardMiniGameController(
            UIFactory                        uiFactory,
            IOverlayFactory                  overlayFactory,
            MiniGameInfo                    info,
            IRemoteAssetsHandler             assetsHandler,
            IHeroesClickForRewardMiniGameService heroesClickForRewardMiniGameService,
            ICommandFactory                  commandFactory,
            IBalance                         balance,
            ISecondCurrencyBalanceService    balanceService) : base(uiFactory, overlayFactory, info)
        {
            _assetsHandler                   = assetsHandler;
            _heroesClickForRewardMiniGameService = heroesClickForRewardMiniGameService;
            _commandFactory                  = commandFactory;
            _balance                         = balance;
            _balanceService                  = balanceService;
        }

        #endregion

        #region ControllerBase overrides

        protected override void OnInitialize()
        { }

        /// <summary>
        /// Complete(Success) runs both after a collected reward and after the maintenance popup; it
        /// is skipped only when the controller or its view context died during an await.
        /// </summary>
        protected override async void OnStart()
        {
            var viewResult = await CreateAndShowView();

            if (!CanCreateView) { return; }

            if (viewResult != HeroesClickForRewardMiniGameViewResult.RewardCollected)
            {
                await ShowMaintenancePopup();
                if (!CanCreateView) { return; }
            }

            Complete(MiniGameResult.Success);
        }

        private async Task<HeroesClickForRewardMiniGameViewResult> CreateAndShowView()
        {
            // Each await here is followed by a CanCreateView check, so nothing more is built once
            // the controller or its view context has gone.
            var assetsLoaded = await _assetsHandler.RequestAndWait("heroes_minigames", StopToken);
            if (!CanCreateView || !assetsLoaded) return HeroesClickForRewardMiniGameViewResult.NoAssets;

            _view = await UIFactory.CreateAndInitializeAsync<HeroesClickForRewardMiniGameView>(StopToken);
            if (!CanCreateView) return HeroesClickForRewardMiniGameViewResult.Error;

            HeroesClickForRewardMiniGamePreviewModel previewModel;
            // The overlay stays up only while the start request runs and is disposed as soon as
            // the request returns.
            using (OverlayFactory.Show(ViewContext))
            {
                previewModel = await _heroesClickForRewardMiniGameService.StartClickForRewardMiniGameRequest(
                    gameType: GameInfo.GameType,
                    gameId:   GameInfo.GameId);
            }

            if (!CanCreateView || previewModel.IsEmpty) return HeroesClickForRewardMiniGameViewResult.Error;

            _view.Setup(previewModel, GameInfo.HeroIndication);
            _heroesClickForRewardMiniGamePreviewModel = previewModel;
            
            // TimerTime is in milliseconds and the int cast truncates, so 15500 becomes 15
            // seconds.
            _gameTime = (int)TimeSpan.FromMilliseconds(_heroesClickForRewardMiniGamePreviewModel.TimerTime).TotalSeconds;
            // With wedge ranges [10, 20, 30] the progress maximum is 30; clicks past it still
            // increase the count.
            _maxClickCount = _heroesClickForRewardMiniGamePreviewModel.WedgeRanges.Max();
            
            _view.OnHitClicked += HitClicked;
            _view.OnGameStarted += StartGame;
            _view.OnCoinsReceive += ShowCoinsAnimation;
            _view.OnCollectClicked += CollectClicked;

            _view.SetTimerLeft(_gameTime);
            // A repeating 1000 ms timer drives the countdown. It is stopped here and started only
            // from StartGame, so the seconds run from the moment the view signals the game start.
            _gameTimer = new GameTimer(1000f, GameTimer.TimerMode.Repeating);
            _gameTimer.Stop();
            _gameTimer.Elapsed += OnTimerTick;

            // Waits until the view closes itself through DoClose; a cancelled popup is reported as
            // Error.
            var viewResult = await this.ShowPopup<HeroesClickForRewardMiniGameViewResult>(
                _view,
                showingBehavior: HeroesClickForRewardMiniGameView.ShowingBehavior);
            return viewResult.IsCancelled
                ? HeroesClickForRewardMiniGameViewResult.Error
                : viewResult.Result;
        }

        private void HitClicked()
        {
            _clickCount++;
            _view.SetProgress(_clickCount, _maxClickCount);
        }

        private async void OnTimerTick()
        {
            // The pre-decrement shows the new value, so with 3 seconds left the view displays 2;
            // at zero the game finishes.
            _view.SetTimerLeft(--_gameTime);
            if (_gameTime <= 0)
            {
                await FinishMiniGame();
            }
        }

        private void StartGame()
        {
            _view.MinigameStates_Hit();
            _gameTimer.Start();
        }

        /// <summary>
        /// Stops the timer first so no later tick calls this again, and disables hitting so the
        /// click count sent is final.
        /// </summary>
        private async Task FinishMiniGame()
        {
            _gameTimer.Stop();
            _view.DisableHitButton();
            
            var wedgeId = GetWedgeId();
            HeroesClickForRewardMiniGameRewardModel rewardModel;
            using (OverlayFactory.Show(ViewContext))
            {
                rewardModel = await _heroesClickForRewardMiniGameService.ClickForRewardMiniGameActionRequest(
                    wedge:    wedgeId,
                    gameType: GameInfo.GameType,
                    gameId:   GameInfo.GameId);
            }

            // An empty reward or a dead controller closes the popup with Error, which OnStart
            // treats as a failure.
            if (rewardModel.IsEmpty || !IsControllerAlive)
            {
                _view.DoClose(HeroesClickForRewardMiniGameViewResult.Error);
                return;
            }
            
            _heroesClickForRewardMiniGameRewardModel = rewardModel;
            // The reward model is kept for CollectCoins, which the view triggers through
            // OnCollectClicked.
            await _view.SetReward(_heroesClickForRewardMiniGamePreviewModel.HeroLevel, rewardModel);
        }

        public async void CollectClicked()
        {
            await CollectCoins();
        }

        private async Task CollectCoins()
        {
            // Disabling the button first keeps a second click from crediting the coins twice.
            _view.DisableCollectButton();
            // The balance is raised before the coin animation, and the added coin count is passed
            // as the second argument.
            _balance.SetRealBalanceSilent(_balance.RealBalance + _heroesClickForRewardMiniGameRewardModel.TotalCoinsCount, _heroesClickForRewardMiniGameRewardModel.TotalCoinsCount);
            await _view.CollectCoins(_heroesClickForRewardMiniGameRewardModel.TotalCoinsCount);
            
            if (!IsControllerAlive) { return; }

            // The second currency balance is refreshed only for heroes above level 1 whose reward
            // includes gems.
            if (_heroesClickForRewardMiniGamePreviewModel.HeroLevel > 1 && _heroesClickForRewardMiniGameRewardModel.GemsCount > 0)
            {
                await _balanceService.RefreshBalance(BalanceUpdateType.Settling);
            }

            if (!IsControllerAlive) { return; }
            
            // Closing with RewardCollected ends the popup await in CreateAndShowView, so OnStart
            // finishes without the maintenance popup.
            _view.DoClose(HeroesClickForRewardMiniGameViewResult.RewardCollected);
        }

        private Task ShowCoinsAnimation(ContainerNode node, double delta)
        {
            // Runs the shared coin fly animation in the given node, passing the decrease delta and
            // the current real balance.
            return _commandFactory.Get<IShowCoinsFlyFixedAnimationCommand>()
                .Execute(new CoinsFlyFixedAnimationParameters(
                    coinsAnimationContainer: node,
                    coinsDecreaseDelta: delta,
                    coinsRealBalance: _balance.RealBalance));
        }

        protected override void OnStop()
        {
            // The null checks cover a stop that happens before CreateAndShowView has set up the
            // timer or the view.
            if (_gameTimer != null)
            {
                _gameTimer.Stop();
                _gameTimer.Elapsed -= OnTimerTick;
            }

            if (_view != null)
            {
                _view.OnHitClicked -= HitClicked;
                _view.OnGameStarted -= StartGame;
                _view.OnCoinsReceive -= ShowCoinsAnimation;
                _view.OnCollectClicked -= CollectClicked;
            }
        }

        private int GetWedgeId()
        {
            // Picks the last threshold that is not above the click count. With [10, 20, 30] and 25
            // clicks that is 20; with 5 clicks nothing matches and the default 0 is sent.
            return _heroesClickForRewardMiniGamePreviewModel.WedgeRanges.LastOrDefault(p => p <= _clickCount);
        }

        protected override void OnDispose()
        {
            _view.DisposeIfNotNull();
        }
        
        private Task ShowMaintenancePopup()
        {
            return this.CreateAndShowPopup(OverlayFactory, () =>
                UIFactory
                    .CreateAndInitialize<UnderMaintenancePopup>()
                    .WithTitle(AppResources.Popups_title_OopsEMark)
                    .WithText(AppResources.Popups_message_AnErrorOccurred, AppResources.EvteriaCards_ErrorConfig_Line3));
        }

        #endregion
    }
}

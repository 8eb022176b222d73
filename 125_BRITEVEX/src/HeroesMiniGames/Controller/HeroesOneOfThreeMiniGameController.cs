/*
 * Runs the one-of-three basket mini game. It loads the shared assets, fetches a preview with the
 * possible rewards, sets up the view and opens it as a popup while intro and shuffle animations
 * play. Baskets accept input only after the animations and a delay. The first click asks the
 * service for the reward, opens the winning basket and shows the other rewards in the remaining
 * baskets. Closing the scene reports RewardCollected, while any failure shows a maintenance popup
 * before completing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Analytics.EventStreaming.Events;
using Core;
using Linq.Extras;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Exceptions;
using SF.Common.Time;
using SF.Common.View;
using SF.Common.View.RenvatraUI;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Analytics;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.HeroesMiniGames.Model;
using BRITEVEX.HeroesMiniGames.Service;
using BRITEVEX.HeroesMiniGames.UI;
using BRITEVEX.HeroesMiniGames.UI.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.TextResources;

namespace BRITEVEX.HeroesMiniGames.Controller
{
    public class HeroesOneOfThreeMiniGameController : MiniGameControllerBase
    {
        #region Dependencies

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly RenvatraAnalytics _analytics;
        private readonly IHeroesOneOfThreeMiniGameService _heroesOneOfThreeMiniGameService;
        private readonly IDelayWrapper _delayWrapper;

        #endregion

        #region Fields

        private HeroesOneOfThreeMiniGameView                  _view;
        private HeroesOneOfThreeMiniGamePreviewModel          _heroesOneOfThreeMiniGamePreviewModel;

        /// <summary>
        /// Maps basket ids from the view to the position names logged in analytics; it is filled in
        /// OnInitialize, before any click.
        /// </summary>
        private IDictionary<string, string>                    _basketPosition;

        #endregion

        #region Construction

        public HeroesOneOfThreeMiniGameController(
            UIFactory                        uiFactory,
            IOverlayFactory                  overlayFactory,
            MiniGameInfo                    info,
            IRemoteAssetsHandler             assetsHandler,
            RenvatraAnalytics              analytics,
            IHeroesOneOfThreeMiniGameService heroesOneOfThreeMiniGameService,
            IDelayWrapper                    delayWrapper) : base(uiFactory, overlayFactory, info)
        {
            _assetsHandler                   = assetsHandler;
            _analytics                       = analytics;
            _heroesOneOfThreeMiniGameService = heroesOneOfThreeMiniGameService;
            _delayWrapper                    = delayWrapper;
        }

        #endregion

        #region ControllerBase overrides

        protected override void OnInitialize()
        {
            _basketPosition = new Dictionary<string, string>()
            {
                { "0", "left" },
                { "1", "middle" },
                { "2", "right" },
            };
        }

        /// <summary>
        /// Any result other than RewardCollected ends in the maintenance popup; only a dead
        /// controller or view context skips Complete.
        /// </summary>
        protected override async void OnStart()
        {
            var viewResult = await CreateAndShowView();

            if (!CanCreateView) { return; }
            
            if (viewResult != HeroesOneOfThreeMiniGameViewResult.RewardCollected)
            {
                await ShowMaintenancePopup();
                if (!CanCreateView) { return; }
            }

            Complete(MiniGameResult.Success);
        }

        private async Task<HeroesOneOfThreeMiniGameViewResult> CreateAndShowView()
        {
            // Assets and liveness are checked together, so a dead controller also reports
            // NoAssets, but OnStart returns before acting on it.
            var assetsLoaded = await _assetsHandler.RequestAndWait("heroes_minigames", StopToken);
            if (!assetsLoaded || !CanCreateView) return HeroesOneOfThreeMiniGameViewResult.NoAssets;

            _view = await UIFactory.CreateAndInitializeAsync<HeroesOneOfThreeMiniGameView>(StopToken);
            if (!CanCreateView) return HeroesOneOfThreeMiniGameViewResult.Error;

            HeroesOneOfThreeMiniGamePreviewModel previewModel;
            using (OverlayFactory.Show(ViewContext))
            {
                previewModel = await _heroesOneOfThreeMiniGameService.StartOneOfThreeMiniGameRequest(
                    gameType:    GameInfo.GameType, 
                    gameId:      GameInfo.GameId);
            }

            // A preview without rewards counts as an error, since the lose baskets are later
            // filled from this list.
            if (!CanCreateView || previewModel.HeroesOneOfThreeMiniGameRewards.IsNullOrEmpty())
                return HeroesOneOfThreeMiniGameViewResult.Error;

            _heroesOneOfThreeMiniGamePreviewModel = previewModel;
            
            _view.Setup(previewModel);
            
            // CloseView is the only place in this controller that closes the popup with
            // RewardCollected.
            _view.OnSceneClose += CloseView;
            // Baskets stay disabled through the animations so no click can start the action
            // request early.
            _view.DisableBaskets();
            // The popup task is not awaited yet, so the intro and shuffle play on the shown view;
            // it is awaited at the end.
            var viewResultTask = this.ShowPopup<HeroesOneOfThreeMiniGameViewResult>(
                _view,
                showingBehavior: HeroesOneOfThreeMiniGameView.ShowingBehavior);
            
            // Each animation await is followed by a liveness check that returns Error if the
            // controller stopped meanwhile.
            await _view.PlayIntroAnimation();
            if(!IsControllerAlive) return HeroesOneOfThreeMiniGameViewResult.Error;
            await _view.PlayShuffleAnimation();
            if(!IsControllerAlive) return HeroesOneOfThreeMiniGameViewResult.Error;
            
            //first click is not working without this
            await _delayWrapper.Delay(1500);
            if(!IsControllerAlive) return HeroesOneOfThreeMiniGameViewResult.Error;

            // The click handler is attached only now, together with enabling the baskets.
            _view.OnBasketClicked += BasketClicked;
            _view.EnableBaskets();
            
            var viewResult = await viewResultTask;
            return viewResult.IsCancelled
                ? HeroesOneOfThreeMiniGameViewResult.Error
                : viewResult.Result;
        }

        private async void BasketClicked(string id)
        {
            // Disabling and unsubscribing before any await means only the first basket click sends
            // a request.
            _view.DisableBaskets();
            _view.OnBasketClicked -= BasketClicked;
            HeroesOneOfThreeMiniGameRewardModel rewardModel;
            // The plain overlay is wrapped in a scheduled one that is asked to show after 2000 ms;
            // both are disposed, the wrapper first, once the request returns.
            using (var overlay = new Overlay(OverlayFactory, ViewContext))
            using (var overlayWithDelay = new ScheduledOverlay(overlay, _delayWrapper))
            {
                overlayWithDelay.ShowWithDelay(2000);
                var arenaReward =  await _heroesOneOfThreeMiniGameService.OneOfThreeMiniGameActionRequest(
                    gameType: GameInfo.GameType,
                    gameId:   GameInfo.GameId);

                rewardModel = arenaReward;
            }

            if (!IsControllerAlive) return;

            // The close button is enabled for any response, including an empty one that then
            // closes the popup with Error.
            _view.SetCloseButtonActive(true);

            if (rewardModel.IsEmpty)
            {
                _view.DoClose(HeroesOneOfThreeMiniGameViewResult.Error);
                return;
            }
                
            // The id must be "0", "1" or "2", otherwise the dictionary lookup throws.
            _analytics.LogEvent(ES.OneOfThreeMiniGameChoiseEvent(_basketPosition[id]));
            _view.OpenWinBasket(id, rewardModel);

            // The other preview rewards fill the remaining baskets in order. With wedges 1, 2 and
            // 3 and wedge 2 won, the queue holds 1 and 3.
            var losePrize = _heroesOneOfThreeMiniGamePreviewModel.HeroesOneOfThreeMiniGameRewards
                .Where(r => r.Wedge != rewardModel.Wedge).ToQueue();
            _view.OpenLoseBaskets(id, losePrize);
        }

        /// <summary>
        /// Called when the view's scene closes; this is what lets OnStart complete without the
        /// maintenance popup.
        /// </summary>
        private void CloseView()
        {
            _view.DoClose(HeroesOneOfThreeMiniGameViewResult.RewardCollected);
        }

        protected override void OnStop()
        {
            // The view is null when CreateAndShowView stopped before creating it.
            if (_view != null)
            {
                _view.OnBasketClicked -= BasketClicked;
                _view.OnSceneClose -= CloseView;
            }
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

/*
 * Shows the result popup at the end of a Pachinko game and collects its rewards. OnStart keeps an
 * overlay up while rewards are refreshed, the asset bundle is loaded, the popup is created and
 * filled with sku icons. Analytics record a failure if the flow is stopped or the assets fail.
 * Pressing collect asks PachinkoRewardsCollector to grant the rewards. If coins were won, a
 * coins-fly animation is started over the event bus, and the popup closes when its finish event
 * arrives. Closing the popup ends the show await, which completes the controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.Pachinko.Analytics;
using BRITEVEX.Pachinko.Command;
using BRITEVEX.Pachinko.Command.Startup;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Rewards;
using BRITEVEX.Pachinko.Utils;
using BRITEVEX.Pachinko.View;
using BRITEVEX.Pachinko.View.IconCustomizer;
using BRITEVEX.Pachinko.View.Popups;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.UserBonuses.API;

namespace BRITEVEX.Pachinko.Controller
{
    /// <summary>
    /// Bundles the inputs for the result controller: the game model, bonus type, popup factory and
    /// game view.
    /// </summary>
    public class PachinkoShowGameResultControllerParams
    {
        public readonly PachinkoGameModel Model;
        public readonly BonusTypeId BonusType;
        public readonly Func<IUIFactory, CancellationToken, Task<PachinkoGameResultPopupBase>> PopupFactory;
        public readonly IPachinkoGameView GameView;

        public PachinkoShowGameResultControllerParams(PachinkoGameModel model, BonusTypeId bonusType,
            Func<IUIFactory, CancellationToken, Task<PachinkoGameResultPopupBase>> popupFactory, IPachinkoGameView gameView)
        {
            Model = model;
            BonusType = bonusType;
            PopupFactory = popupFactory;
            GameView = gameView;
        }
    }

    public class PachinkoShowGameResultController : ControllerWithResultBase<Unit>
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly UIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IEventBusService _eventBusService;
        private readonly PachinkoEventStreamService _eventStreamService;
        private readonly Func<IUIFactory, CancellationToken, Task<PachinkoGameResultPopupBase>> _popupFactory;
        private readonly ICommandFactory _commandFactory;
        private readonly IPachinkoGameView _gameView;

        /// <summary>
        /// The same model instance is shown in the popup and used to build the rewards collector.
        /// </summary>
        private readonly PachinkoGameModel _gameModel;
        private readonly PachinkoRewardsCollector _rewardsCollector;

        private PachinkoGameResultPopupBase _popup;
        private IDisposable _subscription;

        public PachinkoShowGameResultController(PachinkoShowGameResultControllerParams controllerParams,
            IRemoteAssetsHandler assetsHandler, UIFactory uiFactory, IOverlayFactory overlayFactory,
            IEventBusService eventBusService, IUserBonusService userBonusService, IExecutionStrategies executionStrategies,
            PachinkoEventStreamService eventStreamService, ICommandFactory commandFactory, IBoostersService boostersService)
        {
            _assetsHandler = assetsHandler;
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
            _eventBusService = eventBusService;
            _eventStreamService = eventStreamService;
            _commandFactory = commandFactory;

            _gameView = controllerParams.GameView;
            _popupFactory = controllerParams.PopupFactory;
            _gameModel = controllerParams.Model;

            // The collector is built from the bonus type and game id and supplies both the reward
            // refresh and the coin count used later.
            _rewardsCollector = new PachinkoRewardsCollector(userBonusService, executionStrategies, eventBusService,
                boostersService, controllerParams.BonusType, controllerParams.Model.GameId);
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            Log.Info("Showing game result popup");

            PachinkoGameResultPopupBase popup;

            using (_overlayFactory.Show(ViewContext))
            {
                CancellationToken stopToken = StopToken;
                // If the flow is stopped during creation, the stop is tracked once as
                // CreationFlowStopped. The registration is disposed afterwards so a later stop is
                // not reported as a creation failure.
                CancellationTokenRegistration stopTokenRegistration = stopToken.Register(() =>
                {
                    _eventStreamService.TrackGameResultPopupFailed(GameResultFailedReason.CreationFlowStopped, _gameModel.GameId);
                });

                popup = await CreateAndSetupPopup();

                stopTokenRegistration.Dispose();
            }

            // A null popup means creation failed or was stopped, and the controller completes
            // without showing anything.
            if (popup == null)
            {
                Complete(Unit.Nothing);
                return;
            }

            _popup = popup;
            popup.CollectPressed += OnCollectPressed;
            popup.Opened += OnPopupOpened;

            try
            {
                // CancellationToken.None keeps the show running until the popup itself closes. The
                // finally block completes the controller however the show ends.
                await this.ShowPopup(popup, ViewContext,
                    SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.NullShowingBehavior(), CancellationToken.None);
            }
            finally
            {
                Complete(Unit.Nothing);
            }
        }

        protected override void OnStop()
        {
            if (_popup != null)
            {
                _popup.CollectPressed -= OnCollectPressed;
                _popup.Opened -= OnPopupOpened;
                _popup.Dispose();
            }
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Steps run in order: refresh rewards, create the popup, add icons. A null return at any
        /// step means the controller stopped or creation failed.
        /// </summary>
        private async Task<PachinkoGameResultPopupBase> CreateAndSetupPopup()
        {
            await _rewardsCollector.UpdateRewards(StopToken);
            if (!IsControllerAlive)
            {
                return null;
            }

            PachinkoGameResultPopupBase popup = await CreatePopup();
            if (!IsControllerAlive || popup == null)
            {
                return null;
            }

            await SetupIcons(popup);
            if (!IsControllerAlive)
            {
                // The popup was created but the controller stopped during icon setup, so it is
                // disposed here, since no caller will own it.
                popup.Dispose();
                return null;
            }

            return popup;
        }

        private async Task<PachinkoGameResultPopupBase> CreatePopup()
        {
            bool hasBundle = await _assetsHandler.RequestAndWait("PachinkoGameReward", StopToken, ViewContext, _overlayFactory);
            // Only a missing bundle is tracked here; a stop alone is already tracked by the
            // registration in OnStart.
            if (!hasBundle || !IsControllerAlive)
            {
                if (!hasBundle)
                {
                    _eventStreamService.TrackGameResultPopupFailed(GameResultFailedReason.AssetsFailedToLoad, _gameModel.GameId);
                }

                return null;
            }

            PachinkoGameResultPopupBase popup = await _popupFactory(_uiFactory, StopToken);
            if (!IsControllerAlive || popup == null)
            {
                // Disposes a popup that finished creating after the controller stopped.
                popup.DisposeIfNotNull();
                return null;
            }

            popup.SetData(_gameModel);
            popup.SetLogo(_gameModel.BoardType);

            return popup;
        }

        private async Task SetupIcons(PachinkoGameResultPopupBase popup)
        {
            // Rewards with SkuId 0 are left out; the rest each get an icon, in reward order.
            PachinkoRewardModel[] nonCoinsSkusWon = _gameModel.WonRewards.Where(reward => reward.SkuId != 0).ToArray();
            int wonSkusCount = nonCoinsSkusWon.Length;
            Log.Info($"Start creating {wonSkusCount} sku icons");

            List<PachinkoSkuIconView> skuIconViews =
                await _commandFactory.Get<PachinkoCreateSkuIconsCommand>().Execute(wonSkusCount, 0, StopToken);
            if (!IsControllerAlive)
            {
                skuIconViews?.ForEach(view => view?.Dispose());
                return;
            }

            List<AbstractNode> createdIcons = new List<AbstractNode>();

            // Icons are paired with rewards by index, so the command must return one entry per
            // requested icon. For example, with 3 rewards, a null icon at 1 and a failed
            // customization at 2, only icon 0 is set.
            for (int ii = 0; ii < wonSkusCount; ii++)
            {
                if (skuIconViews[ii] != null)
                {
                    if (PachinkoRewardIconCustomizer.Perform(skuIconViews[ii], nonCoinsSkusWon[ii], withBadges: true))
                    {
                        createdIcons.Add(skuIconViews[ii]);
                    }
                    else
                    {
                        skuIconViews[ii].Dispose();
                    }
                }
            }

            // SetSkuIcons is called only when at least one icon survived.
            if (createdIcons.Any())
            {
                popup.SetSkuIcons(createdIcons.ToArray());
            }
        }

        private async void OnCollectPressed()
        {
            using (_overlayFactory.Show(ViewContext))
            {
                // Unsubscribing at once stops a second press from collecting twice.
                _popup.CollectPressed -= OnCollectPressed;

                // The finish subscription is made before the animation is published, so its finish
                // event cannot be missed.
                _subscription = _eventBusService
                    .SubscribeSimple("BRITEVEX.Arena:Coins", "CoinsAnimationFinished", FinishAnimation);

                PachinkoCollectRewardResult result = await _rewardsCollector.CollectRewards(StopToken);
                // On Fail the popup closes straight away, with no coins animation.
                if (result == PachinkoCollectRewardResult.Fail)
                {
                    TrackRewardCollectFailed();
                    FinishAnimation();
                    return;
                }

                // Without coins no animation runs and no finish event arrives, so the popup is
                // closed directly below.
                if (_rewardsCollector.Coins > 0 && IsControllerAlive)
                {
                    _eventBusService.Publish("BRITEVEX.Arena:Coins", "StartCoinsAnimation",
                        new CoinsFlyFixedAnimationParameters(_popup.GetCoinsAnimationContainer, _rewardsCollector.Coins));
                }

                switch (result)
                {
                    case PachinkoCollectRewardResult.Success:
                        TrackGameRewardCollected();
                        break;
                    // NotCollected is tracked as a failure, yet the flow goes on, and coins still
                    // animate when the count is positive.
                    case PachinkoCollectRewardResult.NotCollected:
                        TrackRewardCollectFailed();
                        break;
                }

                if (_rewardsCollector.Coins <= 0 && IsControllerAlive)
                {
                    FinishAnimation();
                }
            }
        }

        /// <summary>
        /// Closing the popup ends the ShowPopup await in OnStart, which completes the controller.
        /// </summary>
        private void FinishAnimation()
        {
            _subscription.DisposeIfNotNull();

            _popup.DoClose(Unit.Nothing);
        }

        private void OnPopupOpened()
        {
            _eventStreamService.TrackGameResultPopupShown(_gameModel.GameId);
            // Zooms the game view only once the popup reports it is open, together with the shown
            // event.
            _gameView.WinZoomIn();
        }

        private void TrackGameRewardCollected()
        {
            _eventStreamService.TrackGameRewardCollectSuccess(_gameModel.GameId);
        }

        private void TrackRewardCollectFailed()
        {
            _eventStreamService.TrackGameRewardCollectFailed(_gameModel.GameId);
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(PachinkoShowGameResultController));
    }
}

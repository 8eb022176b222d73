/*
 * Turns rewarded-video bonuses into a collect flow: when the user bonus service raises BonusReady
 * for a RewardVideo bonus not yet handled, the controller shows a popup with the bonus amount,
 * starts a coin-fly animation from the world point the popup returns, waits, then collects the
 * bonus on the server and applies the returned balance. The handler is attached in OnInitialize
 * and detached in OnDispose. _isRewardReady is shared by every BonusReady call and stops a bonus
 * id from getting a second popup. An ad-model refresh starts in parallel with the popup and is
 * awaited only after the whole popup flow ends. Each awaited step checks DisposeToken before it
 * goes on.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.RewardedVideos.View;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using XLog;

namespace BRITEVEX.RewardedVideos.Controller
{
    public class RewardedVideosCollectRewardController : UIControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RewardedVideosCollectRewardController");

        /// <summary>
        /// Remote asset tag for the popup resources; they must be loaded before the popup view can
        /// be created.
        /// </summary>
        private const string RewardedVideosPopupAssetTag = "rewarded_videos_popups";
        
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IUserBonusService _userBonusService;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IBalance _balance;
        private readonly IAdModelsStorage _adModelsStorage;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly Monosyne.Game _game;

        /// <summary>
        /// Pause between starting the coin-fly animation and collecting the bonus, passed to
        /// GameTimer.Wait with the game frame pulse.
        /// </summary>
        private readonly int FlyCoinsAnimationDelay = 2500;
        
        /// <summary>
        /// Bonus ids that already got a popup. Ids are only ever added here, so a repeated
        /// BonusReady for the same id is ignored while this controller lives, even if its popup
        /// failed to appear.
        /// </summary>
        private readonly HashSet<string> _isRewardReady = new HashSet<string>();

        public RewardedVideosCollectRewardController(IUIFactory uiFactory, 
            IOverlayFactory overlayFactory, 
            IRemoteAssetsHandler remoteAssetsHandler,
            IUserBonusService userBonusService,
            IExecutionStrategies executionStrategies,
            IBalance balance,
            IAdModelsStorage adModelsStorage,
            IEventBusPublisher eventBusPublisher,
            Monosyne.Game game)
            : base(uiFactory, overlayFactory)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _userBonusService = userBonusService;
            _executionStrategies = executionStrategies;
            _balance = balance;
            _adModelsStorage = adModelsStorage;
            _eventBusPublisher = eventBusPublisher;
            _game = game;
        }

        /// <summary>
        /// Resolves to false when the tagged assets fail to load; the request is tied to
        /// DisposeToken.
        /// </summary>
        private Task<bool> LoadResources()
        {
            return _remoteAssetsHandler.RequestAndWait(RewardedVideosPopupAssetTag, DisposeToken);
        }
        
        private async void OnBonusReady(UserBonus newBonus)
        {
            if (newBonus.BonusType == BonusType.RewardVideo)
            {
                // The event argument supplies only the type and id; the bonus is read again from
                // the service, and a null lookup ends the handler.
                var bonus = _userBonusService.GetBonusInfo(newBonus.BonusType, newBonus.BonusId);
                
                if (bonus == null || _isRewardReady.Contains(bonus.BonusId))
                {
                    return;
                }
           
                // Started before the popup so the refresh runs while the user sees it; it is
                // awaited only after ShowRewardPopup returns.
                var updateTask = _adModelsStorage.UpdateAdModels();
                _eventBusPublisher.PublishSimple("BRITEVEX.RewardedVideos",
                    "RewardedVideosResultPopupShowed");
                // Marked before the first await, so a second BonusReady for the same id that
                // arrives while resources or the popup are still loading is already filtered out.
                _isRewardReady.Add(bonus.BonusId);
                await ShowRewardPopup(bonus);
                await updateTask;
            }
        }

        private async Task ShowRewardPopup(UserBonus bonus)
        {
            // On failed loading or disposal the flow stops with no popup and no collect, and the
            // id stays in _isRewardReady.
            if (!await LoadResources() || DisposeToken.IsCancellationRequested)
            {
                Log.Error("Resources failed to load or controller has died.");
                return;
            }

            var popup = await UIFactory.CreateAndInitializeAsync<RewardedVideosBonusPopupView>(DisposeToken);
            if (popup == null || DisposeToken.IsCancellationRequested)
            {
                Log.Error("Popup has not been created or controller has died.");
                return;
            }

            popup.SetAmount(bonus.GetBonusValue());
            Log.Info($"Reward popup show for bonus id: {bonus.BonusId}");
            var result = await this.ShowPopup(popup);

            // A result that is not completed gives no position, so no animation is started and
            // nothing is collected.
            if (DisposeToken.IsCancellationRequested || !result.IsCompleted)
            {
                return;
            }

            var position = result.Result;
            _eventBusPublisher.Publish("BRITEVEX.Arena:Coins", 
                "StartCoinsAnimation",
                CoinsFlyAnimationSettingsFactory.DefaultFromWorldPoint(position));

            await Monosyne.GameTimer.Wait(FlyCoinsAnimationDelay, _game.FramePulse);
            await CollectRewardedVideoBonus(bonus);
        }

        private async Task CollectRewardedVideoBonus(UserBonus bonus)
        {
            // The collect call runs through ReturnOnRecoverableException with null as its fallback
            // value, so a null response covers both a recoverable failure and a null reply.
            var response = await Exec.AsyncBlock(() =>
                _userBonusService.Collect(bonus.BonusId, bonus.BonusType, bonus.ReceivedFromNewBonusFrontend))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (CollectUserBonusResponse) null))
                .Build();

            if (response != null)
            {
                // After disposal the balance is left untouched, but the bonus is still removed
                // from the service.
                if (!DisposeToken.IsCancellationRequested)
                {
                    // The balance comes from the server response, not from adding the bonus value
                    // locally.
                    _balance.SetRealBalanceSilent(response.balance);
                    _balance.UpdateBalance(); //not silent
                }

                // Removal uses the type and id from the response rather than the local bonus.
                _userBonusService.RemoveBonus(response.BonusType, response.BonusId);
            }
            else
            {
                Log.Error("Couldn't collect RewardedVideos bonus. Response is null");
            }
        }
        
        protected override void OnInitialize()
        {
            _userBonusService.BonusReady += OnBonusReady;
        }
        
        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _userBonusService.BonusReady -= OnBonusReady;
        }
    }
}

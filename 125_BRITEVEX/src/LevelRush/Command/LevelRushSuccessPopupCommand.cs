/*
 * Shows the Level Rush success popup for one challenge and collects its reward. Execute loads the
 * "level_rush" assets, creates the popup, logs the impression and shows it modally in a child view
 * context. A confirmed result triggers bonus lookup and collection under an overlay, while a
 * skipped collect or a failed collection falls back to a recovery popup with its own assets.
 * Cancellation is checked after each await, and in Execute and reward collection it logs an
 * impression-fail event. Successful collection removes the bonus from the bonus service and
 * publishes it on the event bus.
 */
using Autofac;
using Core;
using EventBus;
using Monosyne.Ext;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.LevelRush;
using BRITEVEX.LevelRush.API.Model;
using BRITEVEX.LevelRush.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.LevelRush.Command
{
    public class LevelRushSuccessPopupCommand
    {
        private const string LevelRushAssetTag = "level_rush";
        private const string LevelRushFallBackAssetTag = "level_rush_gcp_fallback";
        private const string PachinkoHitBoardId = "pachinko-heat";
        private const int Retries = 4;
        private const int RetryTimeoutSec = 2;

        private static readonly Logger Log = LogManager.Default.GetLogger("LevelRushSuccessPopupCommand");

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly UIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IUserBonusService _userBonusService;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly SlotomaniaAnalytics _analytics;
        
        public LevelRushSuccessPopupCommand(
            IRemoteAssetsHandler assetsHandler,
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IUserBonusService userBonusService,
            IEventBusPublisher eventBusPublisher,
            SlotomaniaAnalytics analytics)
        {
            _assetsHandler = assetsHandler;
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
            _userBonusService = userBonusService;
            _eventBusPublisher = eventBusPublisher;
            _analytics = analytics;
        }
        
        public async Task Execute(LevelRushSuccessModel levelRushSuccessModel, IViewContext viewContext, CancellationToken token)
        {
            // The child context lives for all of Execute and is disposed on every return; only the
            // success popup uses it, while the recovery popup is shown on the parent context.
            using var childContext = viewContext.CreateChild(token);
            
            // A false result without cancellation has already been logged by
            // PrepareLevelRushAssets, so only the cancelled case is logged here.
            if (!await PrepareLevelRushAssets(token, viewContext, levelRushSuccessModel.ChallengeId) || token.IsCancellationRequested)
            {
                if (token.IsCancellationRequested)
                {
                    _analytics.LogEvent(ES.LevelRushSuccessPopupImpressionFailEvent("0", levelRushSuccessModel.ChallengeId));
                    Log.Info("Parent controller stopped.");
                }
                return;
            }
            
            var levelRushSuccessPopup = await CreateLevelRushSuccessPopup(levelRushSuccessModel, token);
            
            // Null here means creation failed or was cancelled; CreateLevelRushSuccessPopup logs
            // its own reason, so only cancellation adds an analytics event.
            if (levelRushSuccessPopup == null || token.IsCancellationRequested)
            {
                if (token.IsCancellationRequested)
                {
                    _analytics.LogEvent(ES.LevelRushSuccessPopupImpressionFailEvent("0", levelRushSuccessModel.ChallengeId));
                    Log.Info("Parent controller stopped.");
                }
                return;
            }
            
            _analytics.LogEvent(ES.LevelRushSuccessPopupImpressionSuccessEvent(levelRushSuccessModel.ChallengeId));
            
            // The popup is disposed once the modal and any reward handling finish.
            using (levelRushSuccessPopup)
            {
                var collectBonusResult = await childContext.ShowModal(levelRushSuccessPopup, token);
                
                // A modal that did not complete ends Execute with neither reward collection nor
                // recovery popup.
                if (collectBonusResult.IsCompleted)
                {
                    if (!collectBonusResult.Result)
                    {
                        _analytics.LogEvent(ES.LevelRushRewardCollectSkippedEvent(levelRushSuccessModel.ChallengeId));
                        await ShowGcpRecoveryPopup(levelRushSuccessModel, viewContext, token);
                        return;
                    }

                    bool hasRewards;
                    // The overlay stays up only while the reward is fetched and collected, and is
                    // gone before any recovery popup appears.
                    using (_overlayFactory.Show(viewContext))
                        hasRewards = await TryGetLevelRushRewards(token, levelRushSuccessModel.ChallengeId);

                    if (!hasRewards)
                        await ShowGcpRecoveryPopup(levelRushSuccessModel, viewContext, token);
                }
            }
        }

        private async Task<bool> PrepareLevelRushAssets(CancellationToken stopToken, IViewContext viewContext, string challengeId)
        {
            var hasAssets = await _assetsHandler.RequestAndWait(LevelRushAssetTag, stopToken, viewContext, _overlayFactory, _assetsHandler.DefaultDownloadTimeout);
            
            // A cancelled load that returned false skips this branch and yields false unlogged;
            // Execute logs cancellation itself.
            if (!hasAssets && !stopToken.IsCancellationRequested)
            {
                _analytics.LogEvent(ES.LevelRushSuccessPopupImpressionFailEvent("1", challengeId));
                Log.Info($"Resources by tag {LevelRushAssetTag} were not loaded.");   
                return false;
            }
            
            return hasAssets;
        }

        private async Task<LevelRushSuccessPopup> CreateLevelRushSuccessPopup(LevelRushSuccessModel levelRushSuccessModel, CancellationToken stopToken)
        {
            var levelRushSuccessPopup = await _uiFactory.CreateAndInitializeAsync<LevelRushSuccessPopup>(stopToken);
            
            if (levelRushSuccessPopup == null)
            {
                Log.Info("Level Rush Success Popup was not created.");
                return null;
            }
            
            // A popup created after cancellation is disposed here so the caller never receives one
            // it would have to clean up.
            if (stopToken.IsCancellationRequested)
            {
                Log.Info("Parent controller stopped.");
                levelRushSuccessPopup.Dispose();
                return null;
            }

            if (IsHitReward(levelRushSuccessModel))
                levelRushSuccessPopup.SetHeatView();

            return levelRushSuccessPopup;
        }

        /// <summary>
        /// True only when a reward exists under SkuId.SlotSpinsMini and its BoardId equals
        /// PachinkoHitBoardId; on true the popups call SetHeatView or SetHitState.
        /// </summary>
        private bool IsHitReward(LevelRushSuccessModel levelRushSuccessModel)
            => levelRushSuccessModel.LevelRewards.TryGetValue(SkuId.SlotSpinsMini, out var reward) && reward != null && reward.BoardId == PachinkoHitBoardId;

        private async Task<bool> TryGetLevelRushRewards(CancellationToken stopToken, string challengeId)
        {
            // Each attempt refreshes the bonus list and searches it again; Retries and
            // RetryTimeoutSec (4 and 2) are handed to the retry helper.
            var bonus = await SF.Common.TaskExtensions.ExecuteTaskWithRetriesAfterTimeout(async () => await GetLevelRushBonus(stopToken, challengeId), Retries, RetryTimeoutSec, stopToken, Log);

            if (bonus == null || stopToken.IsCancellationRequested)
            {
                if (stopToken.IsCancellationRequested)
                {
                    _analytics.LogEvent(ES.LevelRushSuccessPopupImpressionFailEvent("0", challengeId));
                    Log.Info("Parent controller stopped.");
                }
                return false;
            }
            
            Log.Info($"Collect bonus with type = {bonus.BonusType}");
            var result = await _userBonusService.Collect(bonus.BonusId, bonus.BonusType, bonus.ReceivedFromNewBonusFrontend);

            if (result != null)
            {
                _analytics.LogEvent(ES.LevelRushRewardCollectSuccessEvent(challengeId));
                Log.Info("Bonus collected. Remove bonus from bonus service storage.");
                // Removed locally after a non-null collect result, using the type and id from that
                // result.
                _userBonusService.RemoveBonus(result.BonusType, result.BonusId);
                _eventBusPublisher.Publish("LevelRushTopic", "LevelRushBonusCollectedEvent", result);
                return true;
            }
            
            // A null collect result counts as failure, so Execute shows the recovery popup.
            _analytics.LogEvent(ES.LevelRushRewardCollectFailEvent(challengeId));
            return false;
        }

        /// <summary>
        /// Returns null either when cancelled after the refresh or when no matching bonus exists;
        /// only the latter logs a fail event.
        /// </summary>
        private async Task<UserBonus> GetLevelRushBonus(CancellationToken stopToken, string challengeId)
        {
            await _userBonusService.Refresh();

            if (stopToken.IsCancellationRequested)
            {
                Log.Info("Parent controller stopped.");
                return null;
            }

            // The first LevelUp bonus whose LevelRushBonusInfo carries this challenge id is taken;
            // other LevelUp bonuses are skipped.
            var bonus = _userBonusService.GetBonusesInfo(BonusTypeId.LevelUp).FirstOrDefault(b =>
            {
                var bonusData = b.GetBonusInfo<LevelRushBonusInfo>();
                return  bonusData.levelUpChallengeId == challengeId;
            });

            if (bonus == null)
            {
                _analytics.LogEvent(ES.LevelRushSuccessPopupImpressionFailEvent("2", challengeId));
                Log.Info("Level Rush reward is absent.");
                return null;
            }

            return bonus;
        }

        private async Task ShowGcpRecoveryPopup(LevelRushSuccessModel levelRushSuccessModel, IViewContext viewContext, CancellationToken token)
        {
            // Uses the separate fallback asset tag; a failed load or cancellation ends silently
            // with no popup.
            if (!await _assetsHandler.RequestAndWait(LevelRushFallBackAssetTag, token, viewContext, _overlayFactory, _assetsHandler.DefaultDownloadTimeout) || token.IsCancellationRequested)
                return;

            var popup = await _uiFactory.CreateAndInitializeAsync<LevelRushGCPFallbackPopup>(token);
            if (popup == null)
                return;
            if (IsHitReward(levelRushSuccessModel))
                popup.SetHitState();
            
            // Cancellation after creation disposes the popup without showing it; otherwise it is
            // shown modally and disposed afterwards.
            if (!token.IsCancellationRequested)
            {
                using (popup)
                    await viewContext.ShowModal(popup, token);
            }
            else
                popup.Dispose();
        }
    }
}

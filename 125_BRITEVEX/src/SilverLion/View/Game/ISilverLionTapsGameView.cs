/*
 * Main tap game view, combining the presenter view, reward animations and notifier events it
 * inherits with round control, counters, progress bars, finish animations, SKU slots and promo
 * badges. Six members return tasks (prepare-to-start, round start, both finish animations, jackpot
 * counting and game resume), so callers can sequence those; the others return no task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SilverLion.Data;

namespace BRITEVEX.SilverLion.View.Game
{
    public interface ISilverLionTapsGameView : IPresenterView, ISilverLionTapsRewardView, ISilverLionViewNotifier
    {
        IFramePulse FramePulse { get; }
        Task ShowPrepareToStartAnim();
        /// <summary>
        /// StartRound takes the round time, extra promo time, maximum bowl progress size, whether a
        /// premium round is being restored, and a callback passed as promoAction.
        /// </summary>
        Task StartRound(int gameTime, int additionalPromoRoundTime, int maxBowlProgressSize, bool isPremiumRoundRestoring,
            Action promoAction);
        void SetTimeLeft(int secondsLeft);
        void UpdateWinCounters(double currentCoins, double currentGems);
        void AddGemsIndicationToProgressBar();
        void UpdateBowlProgress(double progress);
        void UpdateTimerProgress(double progress);
        /// <summary>
        /// Both finish animations take coin and gem totals, extra SKU nodes keyed by int, and the
        /// final popup variant; the jackpot version also takes a jackpot amount.
        /// </summary>
        Task ShowFinishWithJackpotAnimations(double coins, double gems, double jackpot,
             Dictionary<int, AbstractNode> additionalSku,
            SilverLionTapGameFinalPopupType finalPopupType);
        Task ShowJackpotCountingAnimations(double delta, double finalAmount);
        Task ShowFinishAnimations(double coins, double gems,
             Dictionary<int, AbstractNode> additionalSku,
            SilverLionTapGameFinalPopupType finalPopupType);
        void SetNameToCongratulationPopup(string userName);
        void CloseView();
        void UpdateSkuReward(Dictionary<int, AbstractNode> additionalSku, Dictionary<int, string> skuTextData);
        /// <summary>
        /// Left, right and center slots each take a scene node and its caption text.
        /// </summary>
        void SetLeftSku(AbstractNode skuNode, string text);
        void SetRightSku(AbstractNode skuNode, string text);
        void SetCenterSku(AbstractNode skuNode, string text);
        void AddSkuDescriptionText(Dictionary<int, string> skuDescriptionTextData);
        void ShowVipBenefitBadge(int durationSec);
        void HideVipBenefitBadge();
        void SetReadyToResumeGame();
        void ShowTransitionRestoring(double coins, double gems);
        Task OnGameResumed();
        void ShowGameManiaBadge(int modelSphereId);
        Rectangle GetSkuHolderBounds();
        void ShowExtraTimeBadge(int additionalPromoRoundTime);
        void HideExtraTimeBadge(int additionalPromoRoundTime);
        void SubscribeToStart(bool isPromoAnimation);
    }
}

/*
 * Declares the stamp reward popup view that a presenter drives. It exposes the popup node, close
 * and collect buttons and balance container, and raises Shown and GoldenAmountIncreased. It also
 * offers title, reward and multiplier setters, and ClosePopup takes a
 * StampCardCompletePopupResult.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.StampCards.Api;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;

namespace BRITEVEX.StampCards.View.Reward.Interfaces
{
    public interface IStampRewardPopup : IPresenterView
    {
        PaymentPageFaceliftStampRewardPopupView Popup { get; }
        ButtonNode CloseButton { get; }
        ButtonNode CollectButton { get; }
        event Action Shown;
        event Action GoldenAmountIncreased;
        ContainerNode BalanceContainer { get; }

        void ShowTitleText();
        void ShowReward(StampType type);
        void SetRewardMultiplier(double multiplier);
        void SetRewardDelta(double delta);
        void ClosePopup(StampCardCompletePopupResult result);
        void SetRewardText(double reward);
        /// <summary>
        /// Returns a Task, so the caller can await the move from baseValue to targetValue before
        /// its next step.
        /// </summary>
        Task SetRewardAnimated(double baseValue, double targetValue, float time);
        void ShowEarnedType(StampType type);
        void ScaleTitleText();
        void DisappearTitleText();
    }
}

/*
 * Drives the surprise gift view. It shows the view on construction and forwards the view's collect
 * and rewards-displayed events to the controller. It fills one or two gift slots from the
 * collected rewards, ordered Coins, then Gems, then anything else, and styles each slot with a
 * customizer chosen by SKU id. After the external animations, StartAutoClose arms a three-second
 * timer that closes the popup.
 */
using System;
using SF.Common.Utils;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.SurpriseGift.Contract;
using BRITEVEX.Presenters.Presenter;
using System.Linq;

namespace BRITEVEX.LevelMap.SurpriseGift
{
    public class LevelMapSurpriseGiftPresenter : PresenterBase<ILevelMapSurpriseGiftView>, ILevelMapSurpriseGiftPresenter
    {
        private readonly ILevelMapGiftCustomizerFactory _giftCustomizerFactory;
        private readonly ICountDownTimer _countDownTimer;

        private const int MaxRewards = 2;
        private const int PresentationTimeoutSeconds = 3;

        /// <summary>
        /// Both events start with empty handlers, so the forwarding methods can raise them without
        /// a null check.
        /// </summary>
        public event Action CollectClicked = () => { };
        public event Action RewardsDisplayed = () => { };

        public LevelMapSurpriseGiftPresenter(PresenterParameters parameters, ILevelMapGiftCustomizerFactory giftCustomizerFactory) : base(parameters)
        {
            _giftCustomizerFactory = giftCustomizerFactory;
            _countDownTimer = new CountDownTimer();

            View.Show();
            View.CollectClicked += OnCollectClicked;
            View.RewardsDisplayed += OnRewardsDisplayed;
            _countDownTimer.Expire += OnTimeoutExpired;
        }

        public ILevelMapExternalAnimationsParameters AnimationsParameters => View;

        /// <summary>
        /// An empty array fails on sortedRewards[0], so callers must pass at least one reward.
        /// </summary>
        public void ShowCollectedRewards(LevelMapRewardModel[] rewardsList)
        {
            var sortedRewards = SortAndCutRewards(rewardsList);

            CustomizeGift(View.MainReward, sortedRewards[0]);
            
            if (sortedRewards.Length == 1)
            {
                View.OpenSingleGift();
                return;
            }

            CustomizeGift(View.SecondReward, sortedRewards[1]);
            View.OpenTwoGifts();
        }

        public void StartAutoClose()
        {
            // Each call resets the timer, so calling again moves the close to three seconds after
            // the latest call.
            var timeoutAt = DateTime.UtcNow.AddSeconds(PresentationTimeoutSeconds);
            _countDownTimer.ResetAndStart(timeoutAt);
        }

        private void OnTimeoutExpired()
        {
            View.ClosePopup();
        }

        private static readonly LevelMapSkuId[] SkuPriority =
        {
            LevelMapSkuId.Coins,
            LevelMapSkuId.Gems
        };

        private static LevelMapRewardModel[] SortAndCutRewards(LevelMapRewardModel[] rewardsList)
        {
            // Take runs before OrderBy, so only the first two rewards in the given order are kept
            // and then sorted. For example, [Gems, Other, Coins] keeps [Gems, Other] with keys 1
            // and int.MaxValue, so Gems becomes the main reward and Other the second, and the
            // Coins reward is dropped. OrderBy is stable, so ties keep their input order.
            return rewardsList
                .Take(MaxRewards)
                .OrderBy(SelectSkuOrderingKey)
                .ToArray();
        }
        
        private static int SelectSkuOrderingKey(LevelMapRewardModel rewardModel)
        {
            var index = Array.IndexOf(SkuPriority, rewardModel.SkuId);
            
            return index == -1 ? int.MaxValue : index;
        }
        
        private void OnCollectClicked()
        {
            CollectClicked();
        }

        private void OnRewardsDisplayed()
        {
            RewardsDisplayed();
        }

        private void CustomizeGift(ILevelMapRewardCustomizable rewardView, LevelMapRewardModel rewardModel) =>
            _giftCustomizerFactory.GetGiftCustomizer(rewardModel.SkuId).Customize(rewardView, rewardModel.SkuDataModel);

        protected override void OnViewDispose()
        {
            View.CollectClicked -= OnCollectClicked;
            View.RewardsDisplayed -= OnRewardsDisplayed;
            _countDownTimer.Expire -= OnTimeoutExpired;
            base.OnViewDispose();
        }
    }
}

/*
 * Runs the stamp reward popup as a chain of event callbacks. Once the view is shown, it shows the
 * title and stamps and places the pending stamps one at a time, each placement starting the next.
 * It then hides the stamps and either shows the reward or closes the popup. InitStaticStamps must
 * run before the chain reaches the stamps, since the chain reads its counts and types. Without
 * SetRewardAmount, the popup closes with None instead of showing a reward. Each handler
 * unsubscribes itself before moving on.
 */
namespace BRITEVEX.StampCards.View.Reward.Presenter
{
    using System;
    using System.Linq;

    using SF.Common.Utils;

    using BRITEVEX.Shared.Utils;
    using BRITEVEX.StampCards.Api;
    using BRITEVEX.StampCards.View.Reward.Interfaces;
    using BRITEVEX.Presenters.Presenter;

    using Monosyne.Scene.V3;

    using BRITEVEX.StampCards.View.PaymentPageFacelift;



    public class StampRewardPopupPresenter : PresenterBase<IStampRewardPopup>
    {
        private readonly StampRewardDynamicStampsPresenter _dynamicStampsPresenter;
        private int _filledStamps;
        /// <summary>
        /// Stamps still to animate, capped at the free slots on the card.
        /// </summary>
        private int _stampsToFill;
        private bool _isComplete;
        private StampType[] _stampTypes;
        private double _baseReward;
        private double _finalReward;


        /// <summary>
        /// Starts with an empty delegate, so CollectClicked() can be invoked without a null check
        /// even with no subscribers.
        /// </summary>
        public event Action CollectClicked = () => { };

        public StampRewardPopupPresenter(PresenterParameters parameters, StampRewardDynamicStampsPresenter dynamicStampsPresenter) : base(parameters)
        {
            _dynamicStampsPresenter = dynamicStampsPresenter;

            View.Shown += OnShow;
            View.CloseButton.Clicked += HandleCloseClicked;
            View.CollectButton.Clicked += HandleCollectClicked;
        }

        public ContainerNode BalanceContainer => View.BalanceContainer;
        public PaymentPageFaceliftStampRewardPopupView Popup => View.Popup;

        public void InitStaticStamps(int totalStamps, int filledAmount, int stampsToFill, StampType[] stampTypes)
        {
            _stampTypes = stampTypes;
            _filledStamps = filledAmount;
            // 10 total, 8 filled and 5 to fill give Min(5, 2) = 2.
            _stampsToFill = Math.Min(stampsToFill, totalStamps - filledAmount);
            // The earned type comes from the last stamp type, or Regular when there are no types.
            var type = stampTypes.Any() ? stampTypes.Last() : StampType.Regular;
            View.ShowEarnedType(type);
        }

        public void SetRewardAmount(double finalReward, double baseReward)
        {
            _baseReward = baseReward;
            _finalReward = finalReward;

            // Only setting a reward marks the card complete; at the end this flag chooses between
            // showing the reward and closing with None.
            _isComplete = true;
            // An insignificant base shows the final amount with no delta; otherwise base 100 and
            // final 150 show 100 with a delta of 50.
            View.SetRewardText(baseReward.IsInsignificant(0.01) ? finalReward : baseReward);

            if (!baseReward.IsInsignificant(0.01))
            {
                View.SetRewardDelta(finalReward - baseReward);
            }
        }

        public void Close() => View.ClosePopup(StampCardCompletePopupResult.Collect);

        void OnShow()
        {
            // Unsubscribes so that a later Shown event does not restart the chain.
            View.Shown -= OnShow;
            StartShowElements();
        }

        private void StartShowElements()
        {
            View.ShowTitleText();
            _dynamicStampsPresenter.StampsShown += ElementsShowEnded;
            _dynamicStampsPresenter.ShowStamps();
        }

        private void ElementsShowEnded()
        {
            _dynamicStampsPresenter.StampsShown -= ElementsShowEnded;
            StartStampAnimation();
        }

        private void StartStampAnimation()
        {
            // Placements start at the current filled count: 8 filled with 2 to fill places stamps
            // at 8, then 9, then hides.
            if (_stampsToFill > 0)
            {
                View.ScaleTitleText();
                // Subscribing before PutStamp keeps the handler in place even if the event fires
                // during the call.
                _dynamicStampsPresenter.StampPlaced += StampPlaced;
                _dynamicStampsPresenter.PutStamp(_filledStamps);
                _stampsToFill--;
                _filledStamps++;
            }
            else
            {
                StartHideAnimation();
            }
        }

        private void StampPlaced()
        {
            _dynamicStampsPresenter.StampPlaced -= StampPlaced;
            StartStampAnimation();
        }

        private void StartHideAnimation()
        {
            _dynamicStampsPresenter.StampsHidden += ElementsHidden;
            _dynamicStampsPresenter.HideStamps();
            View.DisappearTitleText();
        }

        private void ElementsHidden()
        {
            _dynamicStampsPresenter.StampsHidden -= ElementsHidden;
            if (_isComplete)
            {
                // The reward is golden if any stamp type on the card is Golden, not only the newly
                // placed ones.
                var isGoldenReward = _stampTypes.Any(p => p == StampType.Golden);
                View.ShowReward(isGoldenReward ? StampType.Golden : StampType.Regular);

                if (isGoldenReward)
                {
                    // A golden reward waits for the view's increase event before animating from
                    // the base amount to the final amount.
                    View.GoldenAmountIncreased += OnIncreased;
                }
            }
            else
            {
                View.ClosePopup(StampCardCompletePopupResult.None);
            }
        }

        private void OnIncreased()
        {
            View.GoldenAmountIncreased -= OnIncreased;
            View.SetRewardAnimated(_baseReward, _finalReward, 300f);
        }

        private void HandleCollectClicked()
        {
            CollectClicked();
        }

        private void HandleCloseClicked()
        {
            // Closing raises the same CollectClicked event as collecting.
            CollectClicked();
        }

        protected override void OnViewDispose()
        {
            // Handlers are detached whether or not their step was reached.
            View.GoldenAmountIncreased -= OnIncreased;

            base.OnViewDispose();
            View.Shown -= OnShow;
            View.CloseButton.Clicked -= HandleCloseClicked;
            View.CollectButton.Clicked -= HandleCollectClicked;
            _dynamicStampsPresenter.StampsShown -= ElementsShowEnded;
            _dynamicStampsPresenter.StampPlaced -= StampPlaced;
            _dynamicStampsPresenter.StampsHidden -= ElementsHidden;
        }
    }
}

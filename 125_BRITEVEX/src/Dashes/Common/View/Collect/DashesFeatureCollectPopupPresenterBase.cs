/*
 * Base presenter that runs a collect popup as four ordered steps and then closes it. SetData must
 * be called before Run: it stores the popup, reward views, parameters and token, then calls Init.
 * Run chains the steps so each one starts after the previous finishes, passing the token to every
 * link. Subclasses supply steps one, two and four. Step three shows the button, confetti, sound
 * and staggered rewards, waits for a click, then hides the rewards and the button.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.Dashes.Common.Command;
using static Core.Utils.TaskUtils;

namespace BRITEVEX.Dashes.Common.View.Collect
{
    public abstract class DashesFeatureCollectPopupPresenterBase
    {
        private const int AnimationDelayMs = 50;

        public abstract DashesSubFeatureType SupportedFeature { get; }

        protected DashesCollectParameters Parameters;
        protected CancellationToken Token;
        protected readonly IDelayWrapper DelayWrapper;
        protected IDashesCollectPopup Popup;
        
        private IDashesRewardItemView[] _rewardsViews;

        protected abstract Task RunFirstCollectStep();

        protected abstract Task RunSecondCollectStep();

        private async Task RunThirdCollectStep()
        {
            Popup.ShowCollectButton();
            Popup.ShowConfetti();
            Popup.PlaySound();
            await ShowRewards()
                .ThenAsync(WaitButtonClicked, Token)
                .Then(() => _rewardsViews.Each(r => r.Hide()), Token)
                .Then(()=> Popup.HideButton(), Token);
        }

        protected abstract Task RunFourthCollectStep();

        protected DashesFeatureCollectPopupPresenterBase(IDelayWrapper delayWrapper)
        {
            DelayWrapper = delayWrapper;
        }

        public void SetData(
            IDashesCollectPopup popup,
            IDashesRewardItemView[] rewardsViews,
            DashesCollectParameters parameters,
            CancellationToken token)
        {
            Popup = popup;
            Token = token;
            _rewardsViews = rewardsViews;
            Parameters = parameters;

            Init();
        }

        protected virtual void Init() {}

        public void Run()
        {
            RunFirstCollectStep()
                .ThenAsync(RunSecondCollectStep, Token)
                .ThenAsync(RunThirdCollectStep, Token)
                .ThenAsync(RunFourthCollectStep, Token)
                .Then(ClosePopup, Token);
        }

        private void ClosePopup()
        {
            Popup.CloseCollectPopup();
        }

        private async Task ShowRewards()
        {
            // The width is taken from the first view, so all rewards are treated as equally wide.
            // With no rewards it is 0 and the loop below does nothing.
            var itemWidth = _rewardsViews.FirstOrDefault()?.View.BoundingRect.Width ?? 0;
            // Centres the row. For example, a 500-wide container with three 100-wide items gives
            // (500 - 300) / 2 = 100, so the items sit at x = 100, 200 and 300.
            var initialShiftX = (Popup.RewardIconsContainer.BoundingRect.Width - itemWidth * _rewardsViews.Length) / 2;
            for (var i = 0; i < _rewardsViews.Length; i++)
            {
                var rewardView = _rewardsViews[i];
                rewardView.SetPositionX(initialShiftX + itemWidth * i);
                rewardView.Show();
                // Staggers items by 50 ms each. Cancellation is checked only after the delay, so
                // the item just shown stays visible.
                await DelayWrapper.Delay(AnimationDelayMs);

                if (Token.IsCancellationRequested)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Wraps the popup's ButtonClicked event in a task, giving FromEvent the add and remove
        /// handlers.
        /// </summary>
        protected Task WaitButtonClicked () => FromEvent(a => Popup.ButtonClicked += a, a => Popup.ButtonClicked -= a);
    }
}

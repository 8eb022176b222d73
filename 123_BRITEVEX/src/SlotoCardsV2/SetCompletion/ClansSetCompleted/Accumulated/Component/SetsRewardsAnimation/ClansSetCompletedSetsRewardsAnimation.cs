/*
 * Counts up the coins and clan points totals on the accumulated clans popup, one completed set
 * after another. AttachToView stores the popup, and Initialize shows zero on both labels.
 * ShowCompletedSetsRewards animates both counters together from the running total to the total
 * that includes the next set, with a short pause between sets. Each label update formats the
 * animated value with comma separators. The popup must be attached before Initialize or any
 * animation, since they all read it.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Time;
using BRITEVEX.SlotoCardsV2.Completion.Component;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SkuHandler.API.Extension;
using BRITEVEX.SkuHandler.API.Model;
using Monosyne.Ext;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsRewardsAnimation
{
    internal class ClansSetCompletedSetsRewardsAnimation : IClansSetCompletedSetsRewardsAnimation
    {
        private readonly IProgressAnimatorAsync _progressAnimator;
        private readonly IDelayWrapper _delayWrapper;
        private IClansSetCompletedAccumulatedPopup _accumulatedSetsPopup;

        public ClansSetCompletedSetsRewardsAnimation(IProgressAnimatorAsync progressAnimator,
                                                     IDelayWrapper delayWrapper)
        {
            _progressAnimator = progressAnimator;
            _delayWrapper = delayWrapper;
        }

        #region IClansSetCompletedSetsRewardsAnimation

        public void AttachToView(IClansSetCompletedAccumulatedPopup accumulatedSetsPopup)
        {
            _accumulatedSetsPopup = accumulatedSetsPopup;
        }

        public void DetachFromView()
        {
            _accumulatedSetsPopup = null;
        }

        public void Initialize()
        {
            _accumulatedSetsPopup.SetCoinsReward("0");
            _accumulatedSetsPopup.SetClanPointsReward("0");
        }

        /// <summary>
        /// With coins rewards of 1000 and 500, the first pass animates 0 to 1000 and the second
        /// 1000 to 1500; clan points follow the same running sum. An empty array returns at once
        /// and leaves the labels unchanged. After a cancellation the loop stops once the current
        /// animations end, leaving the labels where the animator left them. The task still
        /// completes with Unit.Nothing rather than being cancelled.
        /// </summary>
        public async Task<Unit> ShowCompletedSetsRewards(SetCompletionInfo[] completedSets, CancellationToken stopToken)
        {
            double previousCoinsReward = 0;
            double previousClanPointsReward = 0;

            foreach (var setCompletionInfo in completedSets)
            {
                //Coins
                double setCoinsReward = setCompletionInfo.CoinsReward;

                //Clan Points
                double setClanPointsReward = setCompletionInfo.ExtraRewards.GetSkuAmount<SkuModel>("101");


                double predictedCoinsReward = previousCoinsReward + setCoinsReward;
                double predictedClanPointsReward = previousClanPointsReward + setClanPointsReward;

                var animationsTasks = new[]
                {
                        AnimateCoinsReward(previousCoinsReward, predictedCoinsReward, stopToken),
                        AnimateClanPoints(previousClanPointsReward, predictedClanPointsReward,stopToken )
                };

                // Both counters run concurrently, and the next set starts only after both finish.
                await Task.WhenAll(animationsTasks);

                if (stopToken.IsCancellationRequested)
                {
                    break;
                }

                // Cancellation is checked again after the pause, so a stop during the pause skips
                // the remaining sets.
                await _delayWrapper.Delay(60);
                if (stopToken.IsCancellationRequested)
                {
                    break;
                }

                // Totals advance only after a full pass, so the next set's animation starts from
                // the value just reached.
                previousCoinsReward = predictedCoinsReward;
                previousClanPointsReward = predictedClanPointsReward;
            }

            return Unit.Nothing;
        }

        #endregion

        /// <summary>
        /// Passes the popup's frame pulse, a duration of 800 and the stop token to the progress
        /// animator; each reported value is written to the coins label.
        /// </summary>
        private Task<Unit> AnimateCoinsReward(double startValue, double endValue, CancellationToken stopToken)
        {
            return _progressAnimator.AnimateAsync(_accumulatedSetsPopup.SceneGame.FramePulse,
                                                  startValue, endValue, 800, stopToken,
                                                  value =>
                                                  {
                                                      var coinsStringValue = value.ToCommaSeparatedString();

                                                      _accumulatedSetsPopup.SetCoinsReward(coinsStringValue);
                                                  }
                                                 );
        }

        private Task<Unit> AnimateClanPoints(double startValue, double endValue, CancellationToken stopToken)
        {
            return _progressAnimator.AnimateAsync(_accumulatedSetsPopup.SceneGame.FramePulse,
                                                  startValue, endValue, 800,
                                                  stopToken,
                                                  value =>
                                                  {
                                                      var coinsStringValue = value.ToCommaSeparatedString();
                                                      _accumulatedSetsPopup.SetClanPointsReward(coinsStringValue);
                                                  }
                                                 );
        }
    }
}

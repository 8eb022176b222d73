/*
 * Plays the album-completed reward sequence on the popup view. It starts the album animation,
 * waits a fixed initial delay, hides the collect button, counts the coin reward up on screen with
 * the counter sound, and then shows the button again. Each await is followed by a cancellation
 * check, so a cancelled token ends the sequence at that point.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.View;
using BRITEVEX.SlotoCardsV2.Completion.Component;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.Regular.Single.Component
{
    internal class AlbumCompletedAnimator : IAlbumCompletedAnimator
    {
        private const int AnimateWinAmountFrom = 0;
        private const int CoinsAnimationInitialDelay = 1700;
        private const int CoinsAnimationDuration = 3000;

        private readonly IProgressAnimatorAsync _progressAnimator;
        private readonly IDelayWrapper _delayWrapper;
        private readonly IAlbumCompletedPopupView _view;

        public AlbumCompletedAnimator(
            IAlbumCompletedPopupView view,
            IProgressAnimatorAsync progressAnimator, 
            IDelayWrapper delayWrapper)
        {
            _view = view;
            _progressAnimator = progressAnimator;
            _delayWrapper = delayWrapper;
        }

        /// <summary>
        /// With totalCoins of zero or less, the counting is skipped and the button is hidden and
        /// then shown again straight away.
        /// </summary>
        public async Task<Unit> Animate(double totalCoins, CancellationToken stopToken)
        {
            _view.StartAnimation();
            
            await _delayWrapper.Delay(CoinsAnimationInitialDelay);
            if (stopToken.IsCancellationRequested)
                return Unit.Nothing;

            _view.SetCollectButtonActive(false);

            if (totalCoins > 0 )
            {
                await AnimateCoins(totalCoins, stopToken);
                if (stopToken.IsCancellationRequested)
                    return Unit.Nothing;
            }
            
            _view.SetCollectButtonActive(true);

            return Unit.Nothing;
        }

        private async Task AnimateCoins(double to, CancellationToken stopToken)
        {
            _view.SetCounterSoundActive(true);
            // Animate only calls this with a positive target, so from is always 0. For example, to
            // = 1500 gives Math.Min(1500, 0) = 0.
            double from = Math.Min(to, AnimateWinAmountFrom);
            await _progressAnimator.AnimateAsync(
                _view.SceneGame.FramePulse,
                from, to, CoinsAnimationDuration,
                stopToken, 
                OnRewardValueChanged);
            // When cancelled, the method returns here and the counter sound is left as it is.
            if (stopToken.IsCancellationRequested) 
                return;
            
            _view.SetCounterSoundActive(false);
        }

        private void OnRewardValueChanged(double value)
        {
            // Called for each animated value. It puts a plus sign before the coins text built from
            // AppResources.CoinsAmountText.
            string valueStr = $"+{string.Format(AppResources.CoinsAmountText, value.ToCommaSeparatedString())}";
            _view.SetRewardCoins(valueStr);
        }
    }
}

/*
 * Animates a value from a start to an end over a given duration and completes once that duration
 * has passed. It drives a frame-based ProgressAnimator and forwards each value to the caller until
 * the stop token is cancelled. On cancellation it disposes the animator.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext.Utils;
using SF.Common.Time;

namespace BRITEVEX.SlotoCardsV2.Completion.Component
{
    internal class ProgressAnimatorAsync : IProgressAnimatorAsync
    {
        private readonly IDelayWrapper _delayWrapper;

        public ProgressAnimatorAsync(IDelayWrapper delayWrapper)
        {
            _delayWrapper = delayWrapper;
        }

        public async Task<Unit> AnimateAsync(IFramePulse framePulse,
                                             double startValue,
                                             double endValue,
                                             int duration,
                                             CancellationToken stopToken,
                                             Action<double> valueChanged)
        {
            // Values are dropped once cancellation is requested, even before the animator is
            // disposed.
            var animator = new ProgressAnimator(framePulse, startValue, value => { if (stopToken.IsCancellationRequested) { return; } valueChanged(value); }, null);
            animator.Animate(endValue, duration);

            // If the token is already cancelled, Register runs this callback at once.
            var registration = stopToken.Register(() =>
                               {
                                   animator.Dispose();
                               });
            // No token is passed, so the task always waits the full duration, even after
            // cancellation; the same duration value goes to both Animate and Delay.
            await _delayWrapper.Delay(duration, default(CancellationToken));
            // Disposing the registration keeps a later cancellation from disposing the finished
            // animator.
            registration.Dispose();

            return Unit.Nothing;
        }
    }
}

/*
 * Animates a double from startValue to endValue over an int duration on a frame pulse, passing
 * values to valueChanged; a stop token is taken to end it early.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Completion.Component
{
    internal interface IProgressAnimatorAsync
    {
        Task<Unit> AnimateAsync(
            IFramePulse framePulse,
            double startValue,
            double endValue,
            int duration,
            CancellationToken stopToken,
            Action<double> valueChanged);
    }
}

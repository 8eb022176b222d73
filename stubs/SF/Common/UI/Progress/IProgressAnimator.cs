// Stand-in for the framework's progress animator contract (SF.Common.UI.Progress.IProgressAnimator): moves a value
// from one number to another over a time, frame by frame, handing each step to its owner.
using System;

namespace SF.Common.UI.Progress
{
    public interface IProgressAnimator : IDisposable
    {
        void Animate(double from, double to, float durationMs);

        /// <summary>Moves the value from where it is now to the given one.</summary>
        void Animate(double to, float durationMs);

        /// <summary>Sets the value a later Animate(to, duration) starts from, stopping a running animation.</summary>
        void SetRespinRecoveryInitialValue(double value);
    }
}

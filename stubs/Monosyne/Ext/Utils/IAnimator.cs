// Stand-in for the Monosyne engine's value animator contract (Monosyne.Ext.Utils.IAnimator), which Animator implements.
using System;
using System.Threading.Tasks;

namespace Monosyne.Ext.Utils
{
    public interface IAnimator : IDisposable
    {
        bool IsRunning { get; }

        void LinearInterpolation(float durationMs, float from, float to, Action<float> valueChanged);

        void LinearInterpolationWithDone(float durationMs, float from, float to, Action<float> valueChanged, Func<float, float> timeFunction = null,
            Action done = null);

        Task LinearInterpolationAsync(float durationMs, long from, long to, Action<long> valueChanged);
    }
}

/*
 * Spins the outer wheel with a minimum duration set by Initialize, which must come first, and a
 * stop position set by ScheduleStop.
 */
using System;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Outer.Animation
{
    internal interface IWosOuterWheelSpinAnimation : IDisposable
    {
        void Initialize(int minSpinDuration);
        Task<Unit> Spin(System.Threading.CancellationToken cancellationToken);
        void ScheduleStop(int position);
    }
}

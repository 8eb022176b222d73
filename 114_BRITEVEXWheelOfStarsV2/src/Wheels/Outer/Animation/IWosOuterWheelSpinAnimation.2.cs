/*
 * Declares an outer spin animation: Initialize takes an int minSpinDuration, Spin is a cancellable
 * task that resolves to Unit, and ScheduleStop takes an int position.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Outer.Animation
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;

    internal interface IWosOuterWheelSpinAnimation
    {
        void Initialize(int minSpinDuration);
        Task<Unit> Spin(CancellationToken cancellationToken);
        void ScheduleStop(int position);
    }
}

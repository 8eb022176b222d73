/*
 * Declares the outer spin view: Start, Loop and Stop(position) return void and sit alongside three
 * parameterless events, while Win is the only awaitable member, resolving to Unit and honouring a
 * CancellationToken.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Outer.View
{
    using System;
    using System.Threading.Tasks;
    using Monosyne;

    public interface IWosOuterWheelSpinView
    {
        event Action FinishedLoopRound;
        event Action EndStartAnimation;
        event Action EndStopAnimation;

        void InitOuterWheelAnimation();
        void Start();
        void Loop();
        void Stop(int position);
        Task<Unit> Win(System.Threading.CancellationToken cancellationToken);
    }
}

/*
 * Declares an inner-wheel animator with two awaitable steps that resolve to Unit, a cancellable
 * spin animation and HideMoveNode, plus two synchronous setters that each take an int.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Inner.Animation
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;

    public interface IWosInnerWheelAnimator
    {
        Task<Unit> PlaySpinAnimation(CancellationToken cancellationToken);

        void SetWinningWadge(int winningWage);
        void SetWinningState(int winWegdeIndex);
        Task<Unit> HideMoveNode();
    }
}

/*
 * Declares the inner wheel's spin animation, where the winning wedge is set, the winning state
 * applied without animation, and how the moved node is hidden.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Inner.Animation
{
    public interface IWosInnerWheelAnimator
    {
        Task<Unit> PlaySpinAnimation(CancellationToken cancellationToken);
        void SetWinningWadge(int winningWage);
        void SetWinningState(int winWegdeIndex);
        Task<Unit> HideMoveNode();
    }
}

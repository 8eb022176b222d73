/*
 * Declares the inner wheel view: per-wedge setup keyed by an int index, accessors for the
 * ControlNode and ContainerNode instances used for animation, one-shot visual calls, and three
 * parameterless events named for the end of the start, loop and stop animations.
 */
namespace BRITEVEX.WheelOfStarsV2.Wheels.Inner.View
{
    using System;
    using System.Threading.Tasks;
    using Monosyne;
    using Monosyne.Scene.V3;

    public interface IWOSInnerWheelView
    {
        void SetupInnerMultiplier(int wedgeIndex, string wedgeMultiplier);
        void SetupInnerReward(int wedgeIndex, string imageUrl);

        void SetInnerWheelActive(bool value);

        /// <summary>
        /// Apart from GlowWinWadge, this is the only awaitable, cancellable animation; the
        /// StartInnerWheel… and StartStopInnerWheel methods below return void.
        /// </summary>
        Task<Unit> ShowStartAnimation(System.Threading.CancellationToken cancellationToken);

        ControlNode[] GetWedgesForAnimation();

        ControlNode GetRootNode(int index);

        ContainerNode GetCenterNode();

        ControlNode GetRootViewNode();
        
        void FadeOutSuperStar();
        void HitSuperStar();
        
        /// <summary>
        /// Returns a plain Task, unlike the Task&lt;Unit&gt; returned by ShowStartAnimation.
        /// </summary>
        Task GlowWinWadge(int winningWadge, System.Threading.CancellationToken cancellationToken);

        void PlayScaleAnimation();

        void StartInnerWheelSpinAnimation();
        void StartInnerWheelLoopAnimation();
        void StartStopInnerWheel(int winningWage);

        event Action OnEndInnerWheelStartAnimation;
        event Action OnFinishInnerWheelLoopAnimation;
        event Action OnInnerWheelStopAnimationEnd;

        void StarHitStar();
    }
}

/*
 * Names of the animation states used to start and stop an icon animation.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.IconAnimator.Contracts
{
    public interface IIconAnimationConfig
    {
        string StartAnimationState { get; }
        string StopAnimationState { get; }
    }
}

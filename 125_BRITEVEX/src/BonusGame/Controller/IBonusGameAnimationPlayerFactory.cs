/*
 * Factory returning an IAnimationPlayer from a parameterless Create call.
 */
namespace BRITEVEX.BonusGame.Controller
{
    using BRITEVEX.AnimationPlayer.Contracts;

    public interface IBonusGameAnimationPlayerFactory
    {
        IAnimationPlayer Create();
    }
}

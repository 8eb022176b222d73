/*
 * Fluent position steps: put an object on a reel cell, changeOnEnd true by default, or at a target
 * object, false by default.
 */
namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
	public interface IPositionAnimationBuilder
	{
        IAnimationBuilder ChangePositionOnReels(string objectId, int gamefieldIndex, int reelIndex, int lineIndex, bool changeOnEnd = true);

		IAnimationBuilder ChangePosition(string objectId, string targetObjectId, bool changePositionOnEnd = false);
	}
}

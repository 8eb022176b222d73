/*
 * Fluent step scaling an object over an integer duration.
 */
namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
	public interface IScaleAnimationBuilder
	{
		IAnimationBuilder ScaleWithDuration(string objectId, float scale, int duration);
	}
}

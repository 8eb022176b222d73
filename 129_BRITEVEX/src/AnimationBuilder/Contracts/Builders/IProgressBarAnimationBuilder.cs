/*
 * Fluent steps setting a progress bar's value and size, or moving it between values.
 */
namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
	public interface IProgressBarAnimationBuilder
	{
		IAnimationBuilder InitProgressBar(string objectId, float value, float size);
		IAnimationBuilder MoveProgressBar(string objectId, float fromValue, float toValue, int duration);
	}
}

/*
 * Fluent step loading content from a url into a target.
 */
namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
	public interface IImageAnimationBuilder
	{
		IAnimationBuilder Load(string target, string url);
	}
}

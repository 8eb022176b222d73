/*
 * Fluent steps drawing an object above or under a target object.
 */
namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
	public interface IDrawAnimationBuilder
	{
		IAnimationBuilder DrawAbove(string objectId, string targetId);
		IAnimationBuilder DrawUnder(string objectId, string targetId);
	}
}

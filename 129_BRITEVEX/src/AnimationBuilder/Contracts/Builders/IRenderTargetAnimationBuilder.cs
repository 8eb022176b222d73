/*
 * Fluent steps assigning an object's render target by id, or removing it.
 */
namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
	public interface IRenderTargetAnimationBuilder
	{
		IAnimationBuilder SetRenderTarget(string objectId, string renderTargetId);
		
		IAnimationBuilder RemoveRenderTarget(string objectId);
	}
}

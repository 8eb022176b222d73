/*
 * Builds a typed control from a loaded scene object, its content manager and an optional scope.
 */
using Monosyne.Components;
using Monosyne.Content;
using Autofac;

namespace ContentSystem.Scenes
{
	public interface IUiControlResolver
	{
		T Resolve<T>(GameComponent sceneObject, IHierarchicContentManager contentManager, ILifetimeScope scope = null);
	}
}

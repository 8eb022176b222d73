/*
 * Creates typed UI owners from scene paths; the scene factory and lifetime scope can be replaced
 * between calls.
 */
using Monosyne.Scene.V3;
using Autofac;

namespace ContentSystem.Scenes
{
	public interface IUIFactoryImplementor
	{
		void WithSceneFactory(SceneFactory factory);
		void WithScope(ILifetimeScope scope);

		T Create<T>(string path, SceneVersion version, bool initialize = false)
			where T : IDisposableOwner;
	}
}

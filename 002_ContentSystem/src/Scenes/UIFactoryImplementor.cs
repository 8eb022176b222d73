/*
 * Loads a scene as an AbstractNode and resolves the requested owner type from its root, content
 * manager and current scope. The owner then takes the resource, so disposing the owner gives back
 * the node usage. UIFactoryBase calls WithScope before each Create when its Scope is set.
 */
using ContentSystem.Resources;
using Autofac;
using Monosyne.Scene.V3;

namespace ContentSystem.Scenes
{
	public class UIFactoryImplementor : IUIFactoryImplementor
	{
		private SceneFactory _sceneFactory;
		private readonly IUiControlResolver _uiControlResolver;
		private ILifetimeScope _scope;

		public UIFactoryImplementor(SceneFactory sceneFactory, IUiControlResolver uiControlResolver,
			ILifetimeScope scope)
		{
			_sceneFactory = sceneFactory;
			_uiControlResolver = uiControlResolver;
			_scope = scope;
		}

		public void WithSceneFactory(SceneFactory factory)
		{
			_sceneFactory = factory;
		}

		public void WithScope(ILifetimeScope scope)
		{
			_scope = scope;
		}

		public T Create<T>(string path, SceneVersion version, bool initialize = false)
			where T : IDisposableOwner
		{
			// Default throwIfNull is true, so a scene that can't be loaded throws ContentException
			// rather than giving null.
			var resource = _sceneFactory.CreateResource<AbstractNode>(path, initialize);
			if (resource != null)
			{
				var ownerWithScope = _uiControlResolver.Resolve<T>(resource.Value, resource.ContentNode.ContentManager,
					_scope);
				ownerWithScope.AddOwnership(resource);
				return ownerWithScope;
			}

			return default(T);
		}
	}
}

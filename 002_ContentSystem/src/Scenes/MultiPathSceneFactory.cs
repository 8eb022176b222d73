/*
 * Tries each candidate path the resolver yields and returns the first scene that loads. It throws
 * only after all candidates fail and throwIfNull is set.
 */
using ContentSystem.Resources;
using Monosyne.Components;

namespace ContentSystem.Scenes
{
	public class MultiPathSceneFactory : SceneFactory
	{
		private readonly IMultiPathResolver _multiPathResolver;

		public MultiPathSceneFactory(ResourceFactory resourceFactory, IMultiPathResolver multiPathResolver)
			: base(resourceFactory)
		{
			_multiPathResolver = multiPathResolver;
		}

		internal override Resource<T> CreateResource<T>(string path, bool initialize, bool throwIfNull = true)
		{
			var multiPaths = _multiPathResolver.Resolve(path);
			foreach (var subPath in multiPaths)
			{
				// False turns a null load into a null result so the next candidate runs;
				// exceptions from loading still propagate.
				var resource = base.CreateResource<T>(subPath, initialize, false);
				if (resource != null)
					return resource;
			}

			if (throwIfNull)
				throw new ContentException($"Could not load scene '{path}'");

			return null;
		}
	}
}

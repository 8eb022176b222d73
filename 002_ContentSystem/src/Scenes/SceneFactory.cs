using ContentSystem.Resources;
using Monosyne.Components;

namespace ContentSystem.Scenes
{
	/// <summary>
	/// Loads scene components as resources; the returned component owns the content node usage.
	/// </summary>
	public class SceneFactory
	{
		private readonly ResourceFactory _resourceFactory;

		public SceneFactory(ResourceFactory resourceFactory)
		{
			_resourceFactory = resourceFactory;
		}

		public bool TryCreateAndInitialize<T>(string path, out T obj)
			where T : GameComponent
		{
			try
			{
				obj = Create<T>(path, true);
				return true;
			}
			catch (ContentException)
			{
				obj = default(T);
				return false;
			}
		}

		/// <summary>
		/// Creates and initialize given component
		/// </summary>
		/// <param name="path">Path to the scene</param>
		public T CreateAndInitialize<T>(string path)
			where T : GameComponent
		{
			return Create<T>(path, true);
		}

		/// <summary>
		/// Creates given component
		/// </summary>
		/// <param name="path">Path to the scene</param>
		/// <param name="initialize">If set to <c>true</c> object will be initialized</param>
		public T Create<T>(string path, bool initialize = false)
			where T : GameComponent
		{
			var resource = CreateResource<T>(path, initialize);
			if (resource != null)
			{
				// The component owns its own resource, so disposing it releases the content.
				resource.Value.AddOwnership(resource);
				return resource.Value;
			}

			return default(T);
		}

		internal virtual Resource<T> CreateResource<T>(string path, bool initialize, bool throwIfNull = true)
			where T : GameComponent
		{
			var resource = _resourceFactory.LoadResource<T>(path);
			if (resource != null)
			{
				if (initialize)
					resource.Value.Initialize();

				return resource;
			}

			if (throwIfNull)
				throw new ContentException($"Could not load scene '{path}'");

			return null;
		}
	}
}

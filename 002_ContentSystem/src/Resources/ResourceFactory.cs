/*
 * Loads assets by path: the folder part picks a content node from the provider, and the file name
 * goes to that node's manager. Example: "ui/menu/button.png" loads "button.png" from node
 * "ui/menu". Plain Load and OpenStream give the node usage back at once. LoadResource keeps it
 * inside a Resource, so the content stays counted as in use until the owner disposes it.
 */
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Components;
using XLog;

namespace ContentSystem.Resources
{
	public class ResourceFactory
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ResourceFactory));

		protected readonly IContentProvider ContentProvider;

		public ResourceFactory(IContentProvider contentProvider)
		{
			ContentProvider = contentProvider;
		}

		public T Load<T>(string path)
		{
			var node = GetContentNode(path);
			var loaded = node.ContentManager.Load(typeof(T), Path.GetFileName(path));
			// The node is released at once, so the returned object does not keep the node counted
			// as in use.
			node.Free();
			return (T)loaded;
		}

		public T Load<T>(string path, IDisposableOwner owner)
		{
			var resource = LoadResource<T>(path);
			if (resource != null)
			{
				// The owner now holds the node usage; disposing it releases the usage and may
				// unload the content.
				owner.AddOwnership(resource);
				return resource.Value;
			}

			return default(T);
		}

		public T Load<T>(string path, GameComponent owner)
		{
			var resource = LoadResource<T>(path);
			if (resource != null)
			{
				owner.AddOwnership(resource);
				return resource.Value;
			}
			return default(T);
		}

		public Stream OpenStream(string path, string itemName = null)
		{
			var node = GetContentNode(path);
			var stream = node.ContentManager.OpenStream(itemName ?? Path.GetFileName(path));
			node.Free();
			return stream;
		}

		internal Resource<T> LoadResource<T>(string path)
		{
			var node = GetContentNode(path);
			object loaded;
			// The exception is logged with the manager tag and rethrown, after the node usage taken
			// above is released, since no Resource will own it.
			try
			{
				loaded = node.ContentManager.Load(typeof(T), Path.GetFileName(path));
			}
			catch(System.Exception ex)
			{
				Log.Warn($"Exception with path: {path} and ContentManagerTag: {node.ContentManager.Tag}", ex);
				node.Free();
				throw;
			}
			if (loaded == null)
			{
				node.Free();
				return null;
			}

			// On success the usage taken by GetContentNode passes to the Resource instead of being
			// freed.
			return new Resource<T>((T)loaded, node);
		}

		protected virtual ContentNode GetContentNode(string path)
		{
			return ContentProvider.Get(PathUtils.GetFolderPath(path));
		}
	}
}

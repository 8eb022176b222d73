/*
 * Serves nodes from one hierarchy. Get takes a usage that the caller must give back through
 * Dispose or Free. Unload tells the manager to unload directly, leaving usage counts untouched.
 */
using System;
using Monosyne.Content;
using XLog;

namespace ContentSystem
{
	public class ContentProvider : IContentProvider
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ContentProvider));

		private readonly ContentHierarchy _hierarchy;

		public ContentProvider(ContentHierarchy hierarchy)
		{
			_hierarchy = hierarchy;
		}

		public void Dispose()
		{
			_hierarchy.Dispose();
		}

		public bool Contains(string key)
		{
			return _hierarchy.Contains(key);
		}

		public ContentNode Get(string key)
		{
			return GetInternal(key, true).Use();
		}

		public IContentProvider CreateChild(string key)
		{
			// The child hierarchy is marked externally owned and its constructor takes a usage on
			// the node, held until the child provider is disposed.
			return new ContentProvider(new ContentHierarchy(GetInternal(key, true), null, true));
		}

		public bool Unload(string key)
		{
			var contentNode = GetInternal(key, false);
			if (contentNode != null)
			{
				contentNode.ContentManager.UnLoad();
				return true;
			}

			Log.Warn($"Failed to unload content manager[{key}], because it doesn't exist");
			return false;
		}

		internal ContentNode GetInternal(string key, bool throwIfMissing)
		{
			return _hierarchy.Get(key, throwIfMissing);
		}
	}
}

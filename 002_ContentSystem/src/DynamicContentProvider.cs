/*
 * Layers content nodes registered at run time over a fixed ContentProvider. Lookups try the
 * underlying provider first and then the registered map, which is guarded by a lock on itself;
 * keys of the underlying provider can't be registered or unregistered here. Registering hangs the
 * new node under the nearest existing ancestor path from either source and moves registered
 * descendants that hung higher up under it. Unregistering refuses nodes still in use and disposes
 * the node's manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Content;
using XLog;

namespace ContentSystem
{
	public class DynamicContentProvider : IContentProvider, IDymanicContentRegistrar
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DynamicContentProvider));

		private readonly ContentProvider _contentProvider;
		private readonly Dictionary<string, ContentNode> _mapExt;

		public DynamicContentProvider(ContentProvider contentProvider)
		{
			_contentProvider = contentProvider;
			_mapExt = new Dictionary<string, ContentNode>();
		}

		public bool Contains(string path)
		{
			if (_contentProvider.Contains(path))
				return true;

			lock (_mapExt)
			{
				return _mapExt.ContainsKey(path);
			}
		}

		public ContentNode Get(string key)
		{
			return GetNode(key).Use();
		}

		public IContentProvider CreateChild(string key)
		{
			return new ContentProvider(new ContentHierarchy(GetNode(key), null, true));
		}

		public bool Unload(string key)
		{
			if (_contentProvider.Contains(key))
				return _contentProvider.Unload(key);

			var contentNode = GetInternal(key, false);
			if (contentNode != null)
			{
				contentNode.ContentManager.UnLoad();
				return true;
			}

			Log.Warn($"Failed to unload content manager[{key}], because it doesn't exist");
			return false;
		}

		public void RegisterContent(string path, IHierarchicContentManager contentManager)
		{
			if (_contentProvider.Contains(path))
				throw new ContentException($"ContentNode[{path}] already exists in underlying content provider");

			lock (_mapExt)
			{
				if (_mapExt.ContainsKey(path))
					throw new ContentException($"ContentNode[{path}] already exists");

				// Example: for "ui/menu/main", FindParent tries "ui/menu", then "ui", then the
				// empty key, which the builder gives to the storage root node.
				var parentContentNode = FindParent(path);

				contentManager.Parent = parentContentNode?.ContentManager;
				var contentNode = new ContentNode(path, contentManager) { Parent = parentContentNode };

				//repair sub tree
				var subPath = contentNode.Key + "/";
				foreach (var kvp in _mapExt)
				{
					var subNode = kvp.Value;
					if (subNode.Key.StartsWith(subPath, StringComparison.Ordinal))
					{
						// Example: with "a/b/c" registered under "a", registering "a/b" moves it,
						// since "a" is shorter than "a/b". A node under a longer registered parent
						// such as "a/b/x" keeps it, and the trailing slash stops "a/bc" from
						// matching.
						if (subNode.Parent == null || subNode.Parent.Key.Length < contentNode.Key.Length)
						{
							Log.Info("ContentNode[" + subNode.Key + "] moved to new parent ContentNode[" + contentNode.Key + "]");
							subNode.Parent = contentNode;
							subNode.ContentManager.Parent = contentNode.ContentManager;
						}
					}
				}

				//*end repairs*
				_mapExt[path] = contentNode;
			}
		}

		public void UnregisterContent(string path, bool withChildren)
		{
			if (_contentProvider.Contains(path))
				throw new ContentException($"ContentNode[{path}] from underlying content provider could not be unregistered");

			lock (_mapExt)
			{
				var contentNode = GetInternal(path, true);
				// Without withChildren only the node's own count matters, because its children
				// stay registered and move up to its parent.
				if (contentNode.IsUsed || (withChildren && contentNode.Traverse().Any(n => n.IsUsed)))
					throw new ContentException($"Trying to unregister ContentNode[{path}] while it is still being used");

				if (withChildren)
				{
					foreach (var subNode in contentNode.Traverse())
						_mapExt.Remove(subNode.Key);
				}
				else
				{
					_mapExt.Remove(path);
					var parent = contentNode.Parent;
					// ToList takes a snapshot because each Parent assignment removes the child
					// from the list being enumerated.
					foreach (var childNode in contentNode.Children.ToList())
						childNode.Parent = parent;
				}

				contentNode.Parent = null;
				contentNode.ContentManager.Parent = null;
				contentNode.ContentManager.Dispose();
			}
		}

		public void Dispose()
		{
			_contentProvider.Dispose();
		}

		private ContentNode FindParent(string path)
		{
			string parentPath = path;
			ContentNode result = null;
			do
			{
				var lastSlash = parentPath.LastIndexOf('/');
				parentPath = lastSlash == -1 ? string.Empty : parentPath.Substring(0, lastSlash);
				// Registered nodes are checked before underlying ones. The loop ends after the
				// empty key even when nothing matched, and then returns null so the new node has
				// no parent.
				result = GetInternal(parentPath, false) ?? _contentProvider.GetInternal(parentPath, false);
			}
			while (result == null && parentPath != string.Empty);
			return result;
		}

		private ContentNode GetNode(string key)
		{
			// Underlying nodes win over registered ones; only a key missing from both throws.
			var node = _contentProvider.GetInternal(key, false) ?? GetInternal(key, true);
			return node;
		}

		private ContentNode GetInternal(string key, bool throwIfMissing)
		{
			lock (_mapExt)
			{
				ContentNode result;
				if (!_mapExt.TryGetValue(key, out result) && throwIfMissing)
					throw new ContentException($"Couldn't find ContentNode[{key}]");

				return result;
			}
		}
	}
}

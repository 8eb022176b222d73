/*
 * Indexes a content node tree by key and holds one usage of its root for as long as the hierarchy
 * lives. Dispose gives that usage back, which may unload the tree. For an owned hierarchy it first
 * detaches the root and disposes the root's manager, and then it runs the optional callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContentSystem
{
	public class ContentHierarchy : IDisposable
	{
		private readonly Action _onDispose;
		readonly bool _externallyOwned;

		private readonly ContentNode _root;
		private readonly Dictionary<string, ContentNode> _map;

		public ContentHierarchy(ContentNode root, Action onDispose, bool externallyOwned = false)
		{
			_onDispose = onDispose;
			_externallyOwned = externallyOwned;
			// ToDictionary throws on duplicate keys, and the map is a snapshot, so a node attached
			// later is not found here.
			_map = root.Traverse().ToDictionary(n => n.Key);
			_root = root.Use();
		}

		public bool Contains(string key)
		{
			return _map.ContainsKey(key);
		}

		public ContentNode Get(string key, bool throwIfMissing)
		{
			ContentNode result;
			if (!_map.TryGetValue(key, out result) && throwIfMissing)
				throw new ContentException($"Couldn't find ContentNode[{key}]");

			return result;
		}

		public void Dispose()
		{
			if (!_externallyOwned)
			{
				_root.Parent = null;
				_root.ContentManager.Dispose();
			}

			_root.Dispose();
			
			_onDispose?.Invoke();
		}
	}
}

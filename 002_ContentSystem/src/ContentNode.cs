/*
 * A node in the content tree: it pairs a key with a hierarchic content manager, keeps parent and
 * child links, mirrors them onto the managers and counts usages. Use adds one, while Free and
 * Dispose each take one off. Only Dispose then tries to unload, and unloading climbs to the
 * highest ancestor whose subtree is unused and unloads that manager's hierarchy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Monosyne.Content;
using XLog;

namespace ContentSystem
{
	public class ContentNode : IDisposable
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ContentNode));

		private readonly List<ContentNode> _children;

		private ContentNode _parent;
		private int _usageCount;

		public readonly string Key;
		public readonly IHierarchicContentManager ContentManager;

		internal ContentNode(string key, IHierarchicContentManager contentManager)
		{
			Key = key;
			ContentManager = contentManager;
			_children = new List<ContentNode>();
		}

		public ContentNode Parent
		{
			get { return _parent; }
			set
			{
				// Clearing _parent before RemoveChild, and setting it before AddChild, means the
				// nested setter calls those methods make see an equal value and return, so the two
				// sides stop instead of recursing.
				if (value != _parent)
				{
					var lastParent = _parent;
					_parent = null;
					lastParent?.RemoveChild(this);

					_parent = value;
					if (_parent != null)
					{
						_parent.AddChild(this);
						ContentManager.Parent = _parent.ContentManager;
					}
					else
					{
						ContentManager.Parent = null;
					}
				}
			}
		}

		public ReadOnlyCollection<ContentNode> Children => new ReadOnlyCollection<ContentNode>(_children);

		internal bool IsSelfOrChildrenAreUsed => _usageCount > 0 || Children.Any(c => c.IsSelfOrChildrenAreUsed);
		internal bool IsUsed => _usageCount > 0;

		/// <summary>
		/// Depth-first pre-order with an explicit stack; children are pushed in list order, so
		/// later children come out first. Example: A with children B and C yields A, C, B.
		/// </summary>
		public IEnumerable<ContentNode> Traverse()
		{
			var stack = new Stack<ContentNode>();
			stack.Push(this);
			do
			{
				var current = stack.Pop();
				yield return current;
				foreach (var child in current.Children)
					stack.Push(child);
			}
			while (stack.Count > 0);
		}

		internal ContentNode Use()
		{
			var usageCount = Interlocked.Increment(ref _usageCount);
			Log.Trace($"Using '{Key}', usage count {usageCount}");
			return this;
		}

		/// <summary>
		/// Gives a usage back without unloading, for callers that only held the node briefly.
		/// </summary>
		internal void Free()
		{
			var usageCount = Interlocked.Decrement(ref _usageCount);
			Log.Trace($"Freeing '{Key}', usage count {usageCount}");
		}

		public void Dispose()
		{
			var usageCount = Interlocked.Decrement(ref _usageCount);
			Log.Trace($"Freeing '{Key}', usage count {usageCount}");

			if (usageCount <= 0)
				Unload();
		}

		public override string ToString()
		{
			return $"ContentNode '{Key}': {_usageCount}";
		}

		public void AddChild(ContentNode contentNode)
		{
			if (!_children.Contains(contentNode))
			{
				_children.Add(contentNode);
				contentNode.Parent = this;
			}
		}

		public void RemoveChild(ContentNode contentNode)
		{
			if (_children.Contains(contentNode))
			{
				_children.Remove(contentNode);
				contentNode.Parent = null;
			}
		}

		private void Unload()
		{
			if (IsSelfOrChildrenAreUsed)
			{
				Log.Trace($"Unloading '{Key}' skipped as children are in use");
				return;
			}

			Log.Trace($"Unloading '{Key}' and its hierarchy");

			var rootNode = this;
			// Example: chain A, B, C with C just disposed and A still used through another child.
			// The walk moves from C to B and stops at A, so B's hierarchy is unloaded.
			while (rootNode.Parent != null && !rootNode.Parent.IsSelfOrChildrenAreUsed)
				rootNode = rootNode.Parent;

			rootNode.ContentManager.UnloadHierarchy();
		}
	}
}

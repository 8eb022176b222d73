/*
 * Wraps a TableNode exposed as Scroll, and on Dispose destroys that node only when it has no
 * parent; otherwise the node is left alone.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.SlotoStore.View.Scroll
{
	public class SlotoStoreGrid : IDisposable
	{
		private readonly TableNode _tableNode;

		public TableNode Scroll
		{
			get { return _tableNode; }
		}

		public SlotoStoreGrid(TableNode tableNode)
		{
			_tableNode = tableNode;
		}

		public void Dispose()
		{
			if (_tableNode.Parent == null)
			{
				_tableNode.Dispose();
			}
		}
	}
}

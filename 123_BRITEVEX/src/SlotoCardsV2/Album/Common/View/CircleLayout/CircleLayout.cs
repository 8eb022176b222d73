/*
 * Each frame, moves every item's content node onto a circle and rotates it. The circle's center
 * and radius come from a center node and a top node. The layout subscribes to the frame pulse when
 * it is constructed and does nothing until Initialize supplies the nodes. Dispose must be called
 * to unsubscribe.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Utils;

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.CircleLayout
{
	public class CircleLayout : IDisposable
	{
		private readonly IFramePulse _framePulse;

		private Vector2D _center;
		private Vector2D _topDir;
		private float _radius;
		private CircleLayoutItem[] _items;
		private AbstractNode _centerNode;
		private AbstractNode _topNode;

		public CircleLayout(IFramePulse framePulse)
		{
			_framePulse = framePulse;

			_framePulse.FramePulsate += OnFramePulsate;
		}

		public void Dispose()
		{
			_framePulse.FramePulsate -= OnFramePulsate;
		}

		public void Initialize(AbstractNode centerNode, AbstractNode topNode, CircleLayoutItem[] items)
		{
			_centerNode = centerNode;
			_topNode = topNode;
			_items = items;
		}

		/// <summary>
		/// Runs once per frame pulse. Before Initialize, _items is null, so nothing happens.
		/// </summary>
		private void OnFramePulsate(float dt)
		{
			if (_items == null)
			{
				return;
			}

			for (int i = 0; i < _items.Length; i++)
			{
				UpdateItem(_items[i]);
			}
		}

		private void UpdateItem(CircleLayoutItem item)
		{
			// The circle is rebuilt from live world positions for every item, so moving the center
			// or top node takes effect in the same frame.
			var centerPos = _centerNode.TransformModel.WorldTransform.Position;
			var topPos = _topNode.TransformModel.WorldTransform.Position;

			_center = centerPos;
			_topDir = Vector2D.Normalize(topPos - centerPos);
			_radius = Vector2D.Distance(centerPos, topPos);

			var content = item.Item;
			var itemContent = item.ItemContent;
			var contentPos = content.TransformModel.WorldTransform.Position;
			// Items at the center are skipped, which avoids normalizing a zero
			// direction.
			if (TypeExtensions.IsInsignificant(Vector2D.DistanceSquared(contentPos, _center)))
			{
				return;
			}
			
			var itemDir = Vector2D.Normalize(contentPos - _center);
			// Example: center (0,0) and top (0,10) give radius 10. An item at (3,4) has direction
			// (0.6,0.8), so its content is placed at (6,8).
			var itemPosOnCircle = _center + itemDir * _radius;
			// The target is a world point, so it is converted into the content parent's local
			// space before being assigned.
			var worldPos = itemContent.Parent.CalculateWorldToLocal(itemPosOnCircle);

			itemContent.TransformModel.Position = worldPos;

			// Items to the right of the top direction pass topDir first. Others pass the item
			// direction first. In the example, 0.6 > 0, so Angle(topDir, itemDir) is used.
			var angle = itemDir.X > _topDir.X ?
				Vector2D.Angle(ref _topDir, ref itemDir) :
				Vector2D.Angle(ref itemDir, ref _topDir);
			itemContent.TransformModel.AngleInRadians = angle;
		}
	}

	public class CircleLayoutItem
	{
		public CircleLayoutItem(AbstractNode item, AbstractNode itemContent)
		{
			Item = item;
			ItemContent = itemContent;
		}

		public AbstractNode Item { get; }
		public AbstractNode ItemContent { get; }
	}
}

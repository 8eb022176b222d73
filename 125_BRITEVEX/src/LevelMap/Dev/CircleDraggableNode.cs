/*
 * A draggable filled circle with a radius of 10 that the user moves by touch. The constructor
 * places it at the given position. While the node holds the touch, each move event recomputes its
 * position from the touch location and raises CircleMoved. Draw adds the circle mesh at the node's
 * world position, then draws its children through the base class.
 */
using System;
using Monosyne;
using Monosyne.Events;
using Monosyne.Graphics;
using Monosyne.Graphics.Batching;
using Monosyne.Graphics.Primitives;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.LevelMap.Dev
{
	public class CircleDraggableNode : WidgetNode
	{
		/// <summary>
		/// Starting with an empty handler lets the event be invoked without a null check, even when
		/// nobody subscribes.
		/// </summary>
		public event Action CircleMoved = () => {};
		private readonly FilledCircle _filledCircle;
		private Vector2D _origin;
		private Matrix2D _transform;
		private Color _color;
		
		public CircleDraggableNode(Game game, Vector2D position, Color color) : base(game)
		{
			_filledCircle = new FilledCircle(10f, 10);
			_color = color;
			_transform = Matrix2D.Identity;
			TransformModel.Position = position;
			// The touch area covers the circle's radius of 10, so it lines up with
			// what is drawn.
			TouchableArea = new Rectangle(-10,-10,20,20);
		}

		protected override void OnTouch(AbstractTouchEvent e)
		{
			if (CaptureTouch)
			{
				if (e is MoveEvent moveEvent)
				{
					Vector2D localPosition = new Vector2D(moveEvent.MoveTouch.Location.X, moveEvent.MoveTouch.Location.Y);
					// The touch point goes through this node's transform. The parent's world
					// position is subtracted, and the node's inverse transform turns the result
					// back into the new local position.
					Vector2D worldPosition = TransformModel.TransformVector(ref localPosition);
					worldPosition -= Parent.TransformModel.WorldTransform.Position;
					TransformModel.Position = TransformModel.InvertTransformVector(ref worldPosition);
					CircleMoved();
				}
				// The event is accepted whether or not it was a move, as long as the touch is
				// captured.
				e.Accept(this);
			}
		}
		
		public override void Draw(RenderContext renderContext)
		{
			
			Vector2D destinationOrigin = TransformModel.WorldTransform.Position ;
			IMeshBatch meshBatch = renderContext.MeshBatch;
			meshBatch.BeginBatch(_filledCircle.PrimitiveType, null, _filledCircle.Indices.Length, _filledCircle.Vertices.Length);
			meshBatch.AddMesh(_filledCircle.Indices, _filledCircle.Vertices, ref destinationOrigin, ref _origin, ref _transform, ref _color);
			base.Draw(renderContext);
		}
	}
}

/*
 * A dimming layer for tutorials that passes touches through only over chosen target widgets. For
 * each touch, DispatchEvent maps the point into each target's local space; the first hit is
 * dispatched without being accepted and raises TouchedTarget on release. A touch outside every
 * target is accepted, dispatched and raises TouchedNonTarget on release. Draw adds a black quad
 * whose alpha comes from the fade factor, then draws the children.
 */
using System;
using Monosyne;
using Monosyne.Events;
using Monosyne.Graphics;
using Monosyne.Models;
using Monosyne.Ext;
using Monosyne.Graphics.Batching;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Saga.Tutorial.View
{
	public class SagaTutorialFadeNode : WidgetNode
	{
		private readonly float _fade;
		private readonly WidgetNode[] _targetNodes;
		public event Action TouchedTarget = () => { };
		public event Action TouchedNonTarget = () => { };

		public SagaTutorialFadeNode(Game game, float fade, params WidgetNode[] targetNodes)
			: base(game)
		{
			_targetNodes = targetNodes;
			_fade = fade;
		}

		public override void DispatchEvent(Event e)
		{
			var touchEvent = e as AbstractTouchEvent;

			// Events that are not touches are dropped here and never reach base.DispatchEvent.
			if (touchEvent != null)
			{
				foreach (var targetNode in _targetNodes)
				{
					var projectPoint = touchEvent.Touch.Location;
					// TouchableArea is in the target's local space, so the screen location is
					// converted before the containment test.
					var relativePoint = targetNode.CalculateWorldToLocal(new Vector2D(projectPoint.X, projectPoint.Y));

					if (Rectangle.Contains(targetNode.TouchableArea, relativePoint))
					{
						base.DispatchEvent(e);
						if (e is UpEvent)
						{
							TouchedTarget();
						}

						return;
					}
				}

				e.Accept();
				base.DispatchEvent(e);
				if (e is UpEvent)
				{
					TouchedNonTarget();
				}
			}
		}

		public override void Draw(RenderContext renderSupport)
		{
			var quadBatch = renderSupport.QuadBatch;

			quadBatch.BeginBatch(null);

			// The alpha is 255 times the fade factor, which should lie between 0 and 1: fade 0.6
			// gives 153, and fade 0.5 gives 127.5, which the byte cast truncates to 127.
			quadBatch.AddQuad(
				Game.GetCurrentProjection(),
				0,
				0,
				0,
				0,
				TransformModel.Origin,
				TransformModel.Identity.WorldTransform.Transform,
				new Monosyne.Color((byte) 0, (byte) 0, (byte) 0, (byte) (255f*_fade)));

			base.Draw(renderSupport);
		}
	}
}

/*
 * Draws the active anticipator entries itself. For each entry it moves the node to the entry's
 * position, updates it with the stored game time and this object's transform, then draws it.
 * Because entries are drawn one after another, one shared node can appear on several reels in the
 * same frame.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Graphics;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.ReferenceAnticipators
{
	public class ReferenceAnticipatorsRenderObject : ControlNode, IReferenceAnticipatorsRender
	{
		public List<ReferenceAnticipator> Anticipators { get; private set; }

		public GameTime Time;

		public ReferenceAnticipatorsRenderObject(Game game) : base(game)
		{
			Time = game.GameTime;
			Anticipators = new List<ReferenceAnticipator>();
		}

		public override void Draw(RenderContext renderContext)
		{
			if (Anticipators == null || Anticipators.Count == 0)
				return;

			foreach (ReferenceAnticipator anticipator in Anticipators)
			{
				var animatedObject = anticipator.Anticipator;
				if (animatedObject != null)
				{
					animatedObject.TransformModel.Position = anticipator.Position;

					animatedObject.Update(Time, TransformModel, EmptyModelCollection);
					animatedObject.Draw(renderContext);
				}
			}
		}

		public ContainerNode GetGameComponent()
		{
			return this;
		}
	}
}

/*
 * One draw entry for the render object: the node to draw, its position and reel.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.ReferenceAnticipators
{
	public class ReferenceAnticipator
	{
		public AbstractNode Anticipator;
		public Vector2D Position;

		public int AnticipatorId;
		public int GameField;
		public int Reel;
	}
}

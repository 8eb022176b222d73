/*
 * Holds one line's resolved endpoints in holder space, together with its cells and colour.
 */
using Monosyne;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Slots.LineAllocator.Configs
{
	public class InternalLineItemConfig
	{
		public Vector2D StartAt;
		public Vector2D EndAt;
		public Color Color;
		public int[] Cells;
		public int[][] CellsMD;
	}
}

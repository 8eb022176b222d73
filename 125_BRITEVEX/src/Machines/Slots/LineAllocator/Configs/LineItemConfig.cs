/*
 * One configured line: its colour, optional anchor node IDs and cell indices.
 */
using Monosyne;

namespace BRITEVEX.Machines.Slots.LineAllocator.Configs
{
	public class LineItemConfig
	{
		public Color Color;
		public string StartID;
		public string EndID;
		public int[] Cells;
		public int[][] CellsMD;
	}
}

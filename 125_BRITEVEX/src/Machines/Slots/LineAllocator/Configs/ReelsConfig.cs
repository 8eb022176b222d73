/*
 * Reel and symbol geometry used to compute line positions. ReelOffset is in symbol heights, and
 * CellOffset is added to each line's cells per reel.
 */
using Monosyne;

namespace BRITEVEX.Machines.Slots.LineAllocator.Configs
{
	public class ReelsConfig
	{
		public Size SlotSize { get; set; }
		public Vector2D SymbolSize { get; set; }
		public Size PushpinSize { get; set; }
		public Vector2D SymbolOffset { get; set; }
		public Size FrameSize { get; set; }
		public int ReelCount { get; set; }
		public int LineCount { get; set; }
		public float[] ReelOffset { get; set; }
        public int[] CellOffset { get; set; }
    }
}

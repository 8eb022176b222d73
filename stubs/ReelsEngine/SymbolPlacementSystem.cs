// Stand-in written from the program's callers: ReelsEngine.SymbolPlacementSystem is used here but not held by this program.

namespace ReelsEngine
{
    public partial class SymbolPlacementSystem
    {
        public static void SetDrawableId(int next, int reelIndex, uint drawableStripEnumIndex) { }
    }
}

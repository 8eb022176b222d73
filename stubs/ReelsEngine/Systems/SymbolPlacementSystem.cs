// Stand-in written from the program's callers: ReelsEngine.Systems.SymbolPlacementSystem is used here but not held by this program.

namespace ReelsEngine.Systems
{
    public partial class SymbolPlacementSystem
    {
        public static void SetDrawableId(int next, int reelIndex, uint drawableStripEnumIndex) { }
    }
}

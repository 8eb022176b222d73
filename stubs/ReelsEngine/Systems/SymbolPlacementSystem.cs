// Stand-in for the reel engine's symbol placement system (ReelsEngine.Systems.SymbolPlacementSystem): the drawable (icon)
// id placed at each reel's strip index, as the symbol enumerators set it; an index nothing was placed at reads -1.
using System.Collections.Generic;

namespace ReelsEngine.Systems
{
    public class SymbolPlacementSystem
    {
        private readonly Dictionary<(int Reel, uint Index), int> _drawableIds = new Dictionary<(int Reel, uint Index), int>();

        public void SetDrawableId(int drawableId, int reelIndex, uint drawableStripEnumIndex) =>
            _drawableIds[(reelIndex, drawableStripEnumIndex)] = drawableId;

        public int GetDrawableId(int reelIndex, uint drawableStripEnumIndex) =>
            _drawableIds.TryGetValue((reelIndex, drawableStripEnumIndex), out var id) ? id : -1;
    }
}

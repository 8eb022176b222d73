// Stand-in for the reel engine's reels config contract (ReelsEngine.IReelsConfig): the slot's reels (columns) and lines
// (rows), its size, its symbols' size and the offset of the reels' first symbol.
using Monosyne;

namespace ReelsEngine
{
    public interface IReelsConfig
    {
        int LineCount { get; set; }
        Vector2D Offset { get; set; }
        int ReelCount { get; set; }
        Vector2D SlotSize { get; set; }
        Vector2D SymbolSize { get; set; }
    }
}

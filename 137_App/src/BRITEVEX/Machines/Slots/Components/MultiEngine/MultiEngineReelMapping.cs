// The machines' reel mapping of one engine (BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelMapping), written
// from its callers: the engine's reels as a rectangle of the whole field, the field's size, and the win lines the engine owns.
using Monosyne;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public class MultiEngineReelMapping
    {
        public MultiEngineReelMapping(Rectangle bounds, Size fieldSize, WinLinesMapping winLinesMapping)
        {
            Bounds = bounds;
            FieldSize = fieldSize;
            WinLinesMapping = winLinesMapping;
        }

        public Rectangle Bounds { get; }

        public Size FieldSize { get; }

        public WinLinesMapping WinLinesMapping { get; }
    }
}

/*
 * Computes a watermark's offset vector from its size, reel engine and a raw location string.
 */
using Monosyne;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.OffsetCalculator {
    public interface IIconWatermarksOffsetCalculator {
        Vector2D Calculate(Size watermarkSize, int reelEngineId, string watermarkLocationRaw);
    }
}

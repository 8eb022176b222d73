/*
 * A typed check that says whether one watermark key should render on one icon cell; enumIndex
 * defaults to 0.
 */
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors {
    public interface IIconWatermarksDetector {
        string Type { get; }
        bool ShouldRenderWatermark(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId, uint enumIndex = 0);
    }
}

/*
 * Lists watermark keys for one icon at a reel engine, reel and line; enumIndex defaults to 0.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.Facade {
    public interface IIconWatermarksDetectorsFacade {
        IReadOnlyList<string> GetAvailableWatermarkKeys(int reelEngineId, int reelId, int lineId, int iconId, uint enumIndex = 0);
    }
}

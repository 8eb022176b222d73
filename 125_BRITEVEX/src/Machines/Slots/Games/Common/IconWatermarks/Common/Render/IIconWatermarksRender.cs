/*
 * Per reel engine list of watermark render infos, added one at a time, cleared per engine and read
 * back read-only.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render {
    public interface IIconWatermarksRender {
        void Clear(int reelEngineId);
        void Add(int reelEngineId, IconWatermarksRenderInfo iconWatermarksRenderInfo);
        IReadOnlyList<IconWatermarksRenderInfo> GetWatermarkRenderInfos(int reelEngineId);
    }
}

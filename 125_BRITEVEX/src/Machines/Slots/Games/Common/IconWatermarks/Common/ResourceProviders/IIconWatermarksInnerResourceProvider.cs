/*
 * Disposable holder of watermark nodes per reel engine, with a readiness flag and an update call.
 */
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders {
    public interface IIconWatermarksInnerResourceProvider : IDisposable {
        AbstractNode GetWatermark(int reelEngineId);
        bool HasResources { get; }
        void UpdateWatermarks();
    }
}

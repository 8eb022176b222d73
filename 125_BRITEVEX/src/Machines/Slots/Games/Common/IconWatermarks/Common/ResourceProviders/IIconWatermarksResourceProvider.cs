/*
 * Two lookups of a watermark node by key, reel engine, reel, line and icon id: a typed provider
 * and a facade without a type.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders {
    public interface IIconWatermarksResourceProvider {
        string Type { get; }
        AbstractNode GetWatermarkNode(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId);
    }

    public interface IIconWatermarksResourceProviderFacade {
        AbstractNode GetResource(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId);
    }
}

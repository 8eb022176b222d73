/*
 * A provider returns an updater for one cell by engine, reel, line, draw id and enum index; the
 * updater then changes a node.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ViewUpdater {
    public interface IIconWatermarkViewUpdater {
        void Update(AbstractNode node);
    }

    public interface IIconWatermarkViewUpdaterProvider {
        IIconWatermarkViewUpdater GetViewUpdater(int reelEngineId, int reelId, int lineId, int drawId, uint enumIndex);
    }
}

/*
 * Wires the wild reel feature from sticky icon detection, the wild reels data builder, and an
 * action source for engine index 0. The action source uses the animated and static wild scenes,
 * and the resource monitor watches the same two paths. Both places use the same path strings, so a
 * changed path must be changed in both.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.StickyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game491.Slot.WildReels
{
    public class BaccaratWildReelsFeatureSet : FeatureSetBase
    {
        public override string Id => "Wild Reel";

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new BaccaratWildReelsDataBuilder();
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new StickyIconsFeatureDetector();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new BaccaratWildReelsActionSource(0, "slot/popups/wildReel/scene_anim.object", "slot/popups/wildReel/scene_static.object");
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor("slot/popups/wildReel/scene_anim.object", "slot/popups/wildReel/scene_static.object");
        }
    }
}

/*
 * Wires the sticky icon feature, registered as "DuckyStickyIconFeatureId", from four parts: a
 * default detector, the data builder that computes the sticky icon DTO, the action source that
 * animates it, and a resource monitor for the sticky icon scene.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Slots.Games.Common.DuckyStrikeFeatures.DuckyStrikeStickyIconsFeature
{
    public class DuckyStrikeStickyIconFeatureSet : FeatureSetBase
    {
        public override string Id => "DuckyStickyIconFeatureId";

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new DefaultFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new DuckyStrikeStickyIconDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new DuckyStrikeStickyIconActionSource();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // This must be the same path that PrepareSetFunc loads through
            // GetResourceReferenceByPath. If the two differ, the monitored resource is not the one
            // being used.
            return new SimpleResourceMonitor("slot/popups/stickyIcon/scene.object");
        }
    }
}

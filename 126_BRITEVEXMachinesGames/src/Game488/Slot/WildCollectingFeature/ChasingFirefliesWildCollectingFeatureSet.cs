/*
 * Binds the wild collecting feature under the id "ChasingFirefliesWildCollectingFeature". The same
 * fly icon id array goes to the reel icon index detector and to the collecting data builder, which
 * uses a custom reel-line position provider. The action source and the resource monitor are given
 * the same resource path, "slot/flyicon/scene.object", and the two strings must stay equal.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildCollectingFeature
{
    public class ChasingFirefliesWildCollectingFeatureSet : FeatureSetBase
    {
        /// <summary>
        /// The array is kept as passed in and shared by the detector and the data builder.
        /// </summary>
        private readonly int[] _flyIconIds;

        public ChasingFirefliesWildCollectingFeatureSet(int[] flyIconIds)
        {
            _flyIconIds = flyIconIds;
        }

        public override string Id => "ChasingFirefliesWildCollectingFeature";

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new ReelsIconIndexFeatureDetector(_flyIconIds);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new ChasingFirefliesWildCollectingDataBuilder(_flyIconIds, new CustomReelLinePositionIconInfoProvider());
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new ChasingFirefliesWildCollectingActionSource("slot/flyicon/scene.object");
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(new[] { "slot/flyicon/scene.object" });
        }
    }
}

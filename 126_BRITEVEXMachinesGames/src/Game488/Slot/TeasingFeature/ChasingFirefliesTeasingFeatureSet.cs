/*
 * Feature set registered under "FlyCoinFeature" that assembles the fly-icon feature from the given
 * icon ids. It combines a detector that matches those ids on the reels, a fly-icon data builder
 * using the same ids with a custom position provider, the teasing action source and a simple
 * resource monitor. The action source and the monitor are given the same scene-object path, so the
 * monitored resource is the one the animation attaches.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game488.Slot.TeasingFeature
{
    public class ChasingFirefliesTeasingFeatureSet : FeatureSetBase
    {
        private readonly int[] _flyIconIds;

        public ChasingFirefliesTeasingFeatureSet( int[] flyIconIds )
        {
            _flyIconIds = flyIconIds;
        }

        public override string Id
        {
            get { return "FlyCoinFeature"; }
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new ReelsIconIndexFeatureDetector( _flyIconIds );
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new FlyIconDataBuilder( _flyIconIds, new CustomReelLinePositionIconInfoProvider() );
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new ChasingFirefliesTeasingActionSource( "slot/flyicon/scene.object" );
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(
                "slot/flyicon/scene.object"
            );
        }
    }
}

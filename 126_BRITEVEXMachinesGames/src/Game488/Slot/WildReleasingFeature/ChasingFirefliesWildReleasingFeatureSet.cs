/*
 * Wires the wild-releasing feature together: a WasFreeSpinsLastRoundDetector, a data builder fed
 * by the feature-trigger replacement provider, the animation source and a resource monitor.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconReplacement.ReplaceIconInfoProviders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildReleasingFeature
{
    public class ChasingFirefliesWildReleasingFeatureSet : FeatureSetBase
    {
        private readonly IReplaceIconInfoProvider _iconInfoProvider;

        public override string Id
        {
            get { return "ChasingFirefliesWildReleasingFeature"; }
        }

        public ChasingFirefliesWildReleasingFeatureSet()
        {
            // One provider instance is created per feature set and handed to its data builder.
            _iconInfoProvider = new FeatureTriggerReplaceIconInfoProvider();
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new WasFreeSpinsLastRoundDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new ChasingFirefliesWildReleasingDataBuilder(_iconInfoProvider);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            // This path must match the one the resource monitor below watches, because the action
            // source loads that resource by path.
            return new ChasingFirefliesWildReleasingActionSource("slot/flyicon/scene.object");
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(new[] { "slot/flyicon/scene.object" });
        }
    }
}

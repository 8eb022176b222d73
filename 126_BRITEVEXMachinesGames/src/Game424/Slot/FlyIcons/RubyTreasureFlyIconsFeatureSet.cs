/*
 * Puts the fly-icon feature together under the id "FlyCoinFeature". It supplies the detector, a
 * FlyIconDataBuilder, the action source and a resource monitor. The data builder takes the same
 * fly-icon ids that the detector checks on the reels. The monitored scene path is the same one the
 * action source loads for the flights.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game424.Slot.FlyIcons
{
    internal class RubyTreasureFlyIconsFeatureSet : FeatureSetBase
    {
        public override string Id => "FlyCoinFeature";

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new RubyTreasureFlyIconsFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            // The id list must match the detector's, or icons could be detected but not built, or
            // built but not detected.
            return new FlyIconDataBuilder(
                RubyTreasureConstants.FlyIconIds,
                new CustomReelLinePositionIconInfoProvider());
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new RubyTreasureFlyIconsActionSource();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // This path must stay equal to the one passed to GetResourceReferenceByPath in the
            // action source.
            return new SimpleResourceMonitor(
                "slot/popups/FlyIcon/scene.object");
        }
    }
}

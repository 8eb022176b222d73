/*
 * Sets up the fly-icon feature. A data builder collects the reel positions of the icons listed in
 * RapidChiliConstants.FlyIconIndexes, and a detector decides when the feature runs. The action
 * source then plays the animations from the scene at the monitored resource path.
 */
namespace BRITEVEX.Machines.Games.Game447.Slot.FlyIcon
{
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
    using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

    public class RapidChiliFlyIconAnimationFeatureSet : FeatureSetBase
    {
        public override string Id => "FlyCoinFeature";

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder() => new FlyIconDataBuilder(RapidChiliConstants.FlyIconIndexes, new CustomReelLinePositionIconInfoProvider());

        /// <summary>
        /// Pairs the check for fly icon indexes on the reels with the inverse of the free-spins
        /// detector.
        /// </summary>
        protected override FeatureDetectorBase CreateFeatureDetector() =>
        new CompositeFeatureDetector(new FeatureDetectorBase[]
        {
            new ReelsIconIndexFeatureDetector(RapidChiliConstants.FlyIconIndexes),
        new InvertDetector(new IsFreeSpinsFeatureDetector())
        });

        /// <summary>
        /// Must name the same scene path as the action source below, which builds and disposes its
        /// presenters from that resource.
        /// </summary>
        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor() => new SimpleResourceMonitor("slot/popups/FlyIcon/scene.object");

        protected override FeatureActionSourceBase CreateFeatureActionSource() => new RapidChiliFlyIconFeatureActionSource("slot/popups/FlyIcon/scene.object");
    }
}

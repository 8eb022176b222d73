/*
 * Wires the extra-free-spins feature: its ID, detector, data builder, action source and resource
 * monitor, each created with the same configuration instance.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.ExtraFreeSpins
{
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

    public class SuperBucksExtraFreeSpinsFeatureSet : FeatureSetBase
    {
        private readonly ISlotsComponents531Configuration _configuration;

        public SuperBucksExtraFreeSpinsFeatureSet(ISlotsComponents531Configuration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// This must be the same ID the free-spins animation component passes when adding "Anim
        /// Set".
        /// </summary>
        public override string Id => _configuration.ExtraFreeSpinsFeatureId;

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new SuperBucksExtraFreeSpinsFeatureDetector(_configuration);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new SuperBucksExtraFreeSpinsFeatureDataBuilder(_configuration);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new SuperBucksExtraFreeSpinsFeatureActionSource(_configuration);
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // Monitors the same resource path that the action source loads the scatter reveal
            // from.
            return new SimpleResourceMonitor(_configuration.ScatterRevealPath);
        }
    }
}

/*
 * Assembles the respin feature under the id "Respin". The constructor creates the detector,
 * sticky-reels and count command factories once. The same factory instances go to both the feature
 * detector and the data builder. The action source is created with the slot configuration. The
 * resource monitor watches the respin popup scene and the wild-cover resource.
 */
namespace BRITEVEX.Machines.Games.Game510.Slot.Respin
{
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.Respin.Implementations;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations;
    using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

    public class WickedHeistRespinFeatureSet : FeatureSetBase
    {
        private readonly ISlotComponents510Configuration _configuration;

        private readonly IRespinDetectorCommandFactory _respinDetectorCommandFactory;
        private readonly IRespinStickedReelsCommandFactory _respinStickedReelsCommandFactory;
        private readonly IRespinCountCommandFactory _respinCountCommandFactory;

        public WickedHeistRespinFeatureSet(ISlotComponents510Configuration configuration)
        {
            _configuration = configuration;

            _respinDetectorCommandFactory = new FeatureRespinDetectorCommandFactory();
            // The sticky-reels factory gets the fixed id 2 together with the wild replacement id,
            // plus the configured number of icons per reel.
            _respinStickedReelsCommandFactory = new IconRespinStickedReelsCommandFactory(
                new[] { 2, _configuration.WildIconReplacement },
                _configuration.IconsInReel);
            _respinCountCommandFactory = new FeatureRespinCountCommandFactory();
        }

        public override string Id
        {
            get
            {
                return "Respin";
            }
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new WickedHeistRespinsFeatureDetector(_respinDetectorCommandFactory);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new WickedHeistRespinFeatureDataBuilder(
                _respinDetectorCommandFactory,
                _respinStickedReelsCommandFactory,
                _respinCountCommandFactory,
                _configuration);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new WickedHeistRespinFeatureActionSource(_configuration);
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // The second path is the wild-cover resource that the action source loads in its show
            // set.
            return new SimpleResourceMonitor("slot/popups/respin/scene.object", _configuration.WildCoversPath);
        }
    }
}

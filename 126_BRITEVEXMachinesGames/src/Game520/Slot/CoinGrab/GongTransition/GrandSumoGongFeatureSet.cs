/*
 * Assembles the gong feature under the configured GrandSumoGong id. It pairs
 * GrandSumoGongFeatureDetector and GrandSumoGongFeatureActionSource, both built from the shared
 * configuration, with a StubFeatureDataBuilder and a resource monitor on the configured
 * GongResourcePath.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.GongTransition
{
    internal class GrandSumoGongFeatureSet : FeatureSetBase
    {
        private readonly ISlotComponents520Configuration _configuration;

        public override string Id => _configuration.GrandSumoGong;

        public GrandSumoGongFeatureSet(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new GrandSumoGongFeatureDetector(_configuration);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new StubFeatureDataBuilder();
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new GrandSumoGongFeatureActionSource(_configuration);
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(_configuration.GongResourcePath);
        }
    }
}

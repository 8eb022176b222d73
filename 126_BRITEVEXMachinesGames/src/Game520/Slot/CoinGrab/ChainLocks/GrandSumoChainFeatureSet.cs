/*
 * Assembles the chain lock feature under the configured ChainAnimation id. It combines the respin
 * detector, the data builder that tracks field progress and unlocks, and the action source that
 * animates the locks and counters. Each part receives the same configuration instance.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.ChainLocks
{
    internal class GrandSumoChainFeatureSet : FeatureSetBase
    {
        private readonly ISlotComponents520Configuration _configuration;

        public GrandSumoChainFeatureSet(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }
        
        public override string Id => _configuration.ChainAnimation;

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new GrandSumoChainFeatureDetector(_configuration);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new GrandSumoChainFeatureDataBuilder(_configuration);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new GrandSumoChainFeatureActionSource(_configuration);
        }
    }
}

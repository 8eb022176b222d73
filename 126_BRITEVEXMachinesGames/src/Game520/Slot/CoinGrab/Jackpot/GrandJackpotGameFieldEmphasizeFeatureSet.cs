/*
 * Wires the grand jackpot emphasis feature together under the configured GrandJackpotEmphasize id.
 * The detector limits it to respin responses, the data builder works out which fields newly won,
 * and the action source plays and then resets their flames. The builder and the action source
 * share one configuration, so field indexes and flame ids agree.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.Jackpot
{
    internal class GrandJackpotGamefieldEmphasizeFeatureSet : FeatureSetBase
    {
        private readonly ISlotComponents520Configuration _configuration;

        public GrandJackpotGamefieldEmphasizeFeatureSet(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }

        public override string Id => _configuration.GrandJackpotEmphasize;

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new GrandJackpotGamefieldEmphasizeFeatureDetector();
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new GrandJackpotGamefieldEmphasizeFeatureDataBuilder(_configuration);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new GrandJackpotGameFieldEmphasizeFeatureActionSource(_configuration);
        }
    }
}

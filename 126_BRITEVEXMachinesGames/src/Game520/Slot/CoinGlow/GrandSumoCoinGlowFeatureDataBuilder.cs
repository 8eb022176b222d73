/*
 * Turns a spin response into coin glow data. Every icon in the current response whose IconId is
 * among the configured FastCashGlowIconIndexes is kept, in response order, and wrapped in a
 * GrandSumoCoinGlowModelDto. The same object then serves as the view DTO.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGlow
{
    public class GrandSumoCoinGlowFeatureDataBuilder : FeatureDataBuilderBase
    {
        private readonly ISlotComponents520Configuration _configuration;

        public GrandSumoCoinGlowFeatureDataBuilder(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            return GetCoinGlow(featureContext);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // The cast works because GrandSumoCoinGlowModelDto implements both interfaces; a model
            // DTO of any other type would make it throw.
            return (IFeatureViewDto) featureModelDto;
        }

        private GrandSumoCoinGlowModelDto GetCoinGlow(IResponseFeatureContext featureContext)
        {
            return new GrandSumoCoinGlowModelDto(
                featureContext.CurrentResponse.Icons
                    .Where(icon => _configuration.FastCashGlowIconIndexes.Contains(icon.IconId))
                    .ToList());
        }
    }
}

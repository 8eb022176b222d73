/*
 * Turns a spin response into the feature's DTO by keeping only the response icons whose ids are in
 * the rapid fire id set, in their response order. The same object then serves as the view DTO.
 */
namespace BRITEVEX.Machines.Games.Game474.RapidFireIconNumbers
{
    using System.Linq;

    using Slots.Games.Common.Features.Abstract;
    using Slots.Games.Common.Features.Dto;
    using Slots.Games.Common.Features.FeatureEvent;

    public class RapidFireIconNumbersDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            return new RapidFireIconNumbersDto(
                featureContext.CurrentResponse.Icons.Where(
                i => TwoDragonsRapidFireConstants.RapidFireIconIds.Contains(i.IconId)).ToList());
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // This cast works because RapidFireIconNumbersDto implements both the model and view
            // interfaces.
            return (IFeatureViewDto)featureModelDto;
        }
    }
}

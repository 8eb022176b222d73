/*
 * Produces a new, empty HappyLionWildsAddedDto for each response, whatever the response contains.
 * The view step then casts that same object to IFeatureViewDto, so a model of any other type would
 * throw InvalidCastException.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game487.Slot.WildsAdded
{
    public class HappyLionWildsAddedDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            return new HappyLionWildsAddedDto();
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (IFeatureViewDto) featureModelDto;
        }
    }
}

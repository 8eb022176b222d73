/*
 * Produces an empty model for the Precog feature and reuses that same object as its view data.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

// ReSharper disable once CheckNamespace

namespace BRITEVEX.Machines.Games.Game518.Slot.Precog
{
    public class PrecogFeatureDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            return new PrecogFeatureDto();
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // Works because the model type implements both interfaces; any other model type would
            // make this cast throw InvalidCastException.
            return (IFeatureViewDto)featureModelDto;
        }
    }
}

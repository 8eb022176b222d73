/*
 * Gives a feature data builder whose model step and view step both return null, so a feature wired
 * to it yields no model DTO and no view DTO for any response context.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders
{
    public sealed class StubFeatureDataBuilder : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            return null;
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return null;
        }
    }
}

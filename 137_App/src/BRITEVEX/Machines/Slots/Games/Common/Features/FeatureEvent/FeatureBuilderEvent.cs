// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeatureBuilderEvent is used here but not held by this program.
// The slot event that hands the spin's built features to the components.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public class FeatureBuilderEvent : global::Core.Controllers.Infra.Events.IEvent
    {
        public FeatureBuilderEvent(FeaturesEventDto featuresEventDto)
        {
            FeaturesEventDto = featuresEventDto;
        }

        public FeaturesEventDto FeaturesEventDto { get; }
    }
}

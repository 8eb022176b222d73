// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.CompositeActionBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions.Builders
{
    public partial class CompositeActionBuilder
    {
        public static global::BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.ICompositeActionBuilder CreateParallelActionBuilder(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto) => default;
        public static dynamic CreateQuickSeriesActionBuilder(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto) => default;
        public static dynamic CreateSeriesActionBuilder(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto) => default;
    }
}

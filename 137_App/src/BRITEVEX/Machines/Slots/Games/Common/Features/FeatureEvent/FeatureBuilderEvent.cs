// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeatureBuilderEvent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public partial class FeatureBuilderEvent
    {
        public FeatureBuilderEvent() { }
        public FeatureBuilderEvent(dynamic arg0) { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto FeaturesEventDto { get; set; }
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine.MultiEngineFeatureDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine
{
    public partial class MultiEngineFeatureDataBuilder<T>
    {
        public MultiEngineFeatureDataBuilder() { }
        public MultiEngineFeatureDataBuilder(global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase> builders) { }
    }
}

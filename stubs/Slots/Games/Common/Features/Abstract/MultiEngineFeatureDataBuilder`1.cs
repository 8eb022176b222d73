// Stand-in written from the program's callers: Slots.Games.Common.Features.Abstract.MultiEngineFeatureDataBuilder is used here but not held by this program.

namespace Slots.Games.Common.Features.Abstract
{
    public partial class MultiEngineFeatureDataBuilder<T>
    {
        public MultiEngineFeatureDataBuilder() { }
        public MultiEngineFeatureDataBuilder(global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase> engineBuilders) { }
    }
}

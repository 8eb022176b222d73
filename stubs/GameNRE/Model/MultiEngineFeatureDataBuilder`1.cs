// Stand-in written from the program's callers: GameNRE.Model.MultiEngineFeatureDataBuilder is used here but not held by this program.

namespace GameNRE.Model
{
    public partial class MultiEngineFeatureDataBuilder<T>
    {
        public MultiEngineFeatureDataBuilder() { }
        public MultiEngineFeatureDataBuilder(global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase> datas) { }
    }
}

// Stand-in written from the program's callers: Slots.Games.Common.Features.Abstract.MultiEngineFeatureActionSource is used here but not held by this program.

namespace Slots.Games.Common.Features.Abstract
{
    public partial class MultiEngineFeatureActionSource<T>
    {
        public MultiEngineFeatureActionSource() { }
        public MultiEngineFeatureActionSource(global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureActionSourceBase> engineBuilders) { }
    }
}

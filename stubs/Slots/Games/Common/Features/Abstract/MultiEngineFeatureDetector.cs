// Stand-in written from the program's callers: Slots.Games.Common.Features.Abstract.MultiEngineFeatureDetector is used here but not held by this program.

namespace Slots.Games.Common.Features.Abstract
{
    public partial class MultiEngineFeatureDetector
    {
        public MultiEngineFeatureDetector() { }
        public MultiEngineFeatureDetector(global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase> engineBuilders) { }
    }
}

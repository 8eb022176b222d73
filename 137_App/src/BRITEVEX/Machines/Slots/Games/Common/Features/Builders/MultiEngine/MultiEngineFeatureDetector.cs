// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine.MultiEngineFeatureDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine
{
    public partial class MultiEngineFeatureDetector
    {
        public MultiEngineFeatureDetector() { }
        public MultiEngineFeatureDetector(global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase> winLineDetectors) { }
    }
}

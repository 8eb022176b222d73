// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine.MultiEngineFeatureDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Builders.MultiEngine
{
    public partial class MultiEngineFeatureDetector : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase
    {
        public MultiEngineFeatureDetector() { }
        public MultiEngineFeatureDetector(global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase> winLineDetectors) { }
        protected override bool CustomDetect(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
    }
}

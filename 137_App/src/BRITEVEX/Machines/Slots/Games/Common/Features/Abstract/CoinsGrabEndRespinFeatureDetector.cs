// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.CoinsGrabEndRespinFeatureDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class CoinsGrabEndRespinFeatureDetector
    {
        public CoinsGrabEndRespinFeatureDetector() { }
        public CoinsGrabEndRespinFeatureDetector(dynamic respinDetectorCommandFactory) { }
        protected virtual bool CustomDetect(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
    }
}

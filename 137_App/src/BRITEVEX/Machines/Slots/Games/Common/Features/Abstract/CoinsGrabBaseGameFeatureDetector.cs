// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.CoinsGrabBaseGameFeatureDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class CoinsGrabBaseGameFeatureDetector : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase
    {
        protected override bool CustomDetect(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
    }
}

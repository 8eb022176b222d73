// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.IsFirstFreeSpinFeatureDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class IsFirstFreeSpinFeatureDetector : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase
    {
        public IsFirstFreeSpinFeatureDetector() { }
        protected override bool CustomDetect(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
    }
}

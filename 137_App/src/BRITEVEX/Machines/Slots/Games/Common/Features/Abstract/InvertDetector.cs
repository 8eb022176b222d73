// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.InvertDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class InvertDetector : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase
    {
        public InvertDetector() { }
        public InvertDetector(global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.IsFreeSpinsFeatureDetector arg0) { }
        protected override bool CustomDetect(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
    }
}

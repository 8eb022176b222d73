// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.DefaultFeatureDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public partial class DefaultFeatureDetector : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase
    {
        public DefaultFeatureDetector() { }
        protected override bool CustomDetect(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
    }
}

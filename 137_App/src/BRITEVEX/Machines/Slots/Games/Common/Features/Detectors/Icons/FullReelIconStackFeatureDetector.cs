// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons.FullReelIconStackFeatureDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons
{
    public partial class FullReelIconStackFeatureDetector : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase
    {
        public FullReelIconStackFeatureDetector() { }
        public FullReelIconStackFeatureDetector(dynamic reelsIconInfo) { }
        protected override bool CustomDetect(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
    }
}

// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons.FreeSpinModeDetector is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons
{
    public partial class FreeSpinModeDetector : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDetectorBase
    {
        public FreeSpinModeDetector() { }
        public FreeSpinModeDetector(int[] arg0) { }
        protected override bool CustomDetect(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
    }
}

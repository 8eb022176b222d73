// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons.FreeSpinModeDetector is used here but not held by this program.
// Detects a spin in one of the given free-spins modes.
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons
{
    public class FreeSpinModeDetector : FeatureDetectorBase
    {
        private readonly int[] _freeSpinsModeIds;

        public FreeSpinModeDetector(int[] freeSpinsModeIds)
        {
            _freeSpinsModeIds = freeSpinsModeIds;
        }

        protected override bool CustomDetect(IResponseFeatureContext featureContext) =>
            System.Array.IndexOf(_freeSpinsModeIds, featureContext.CurrentResponse.Spin.FreeSpinsModeId) > -1;
    }
}

// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.IsFirstFreeSpinFeatureDetector is used here but not held by this program.
// Detects the first spin of a free-spins round.
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public class IsFirstFreeSpinFeatureDetector : IsFreeSpinsFeatureDetector
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext) => featureContext.CurrentResponse.Spin.WasFreeSpinsFirstRound;
    }
}

// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors.IsLastFreeSpinFeatureDetector is used here but not held by this program.
// Detects the last spin of a free-spins round (a free spin after which none is left).
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors
{
    public class IsLastFreeSpinFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext) =>
            featureContext.CurrentResponse.Spin.WasFreeSpin && featureContext.CurrentResponse.Spin.FreeSpinsLeft == 0;
    }
}

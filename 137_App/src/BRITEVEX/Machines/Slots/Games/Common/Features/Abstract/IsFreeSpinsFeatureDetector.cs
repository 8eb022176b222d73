// Written from the program's callers (the feature sets of 125 and 126): finds the feature when the spin answered was a free spin.
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public class IsFreeSpinsFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext) => featureContext.CurrentResponse.Spin.WasFreeSpin;
    }
}

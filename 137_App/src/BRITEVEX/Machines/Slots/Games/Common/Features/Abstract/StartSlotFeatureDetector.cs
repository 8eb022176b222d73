// Written from the program's callers (the feature sets of 125 and 126): finds the feature when the response is the one the machine started with.
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public class StartSlotFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext) => featureContext.CurrentResponse.Spin.IsStartGame;
    }
}

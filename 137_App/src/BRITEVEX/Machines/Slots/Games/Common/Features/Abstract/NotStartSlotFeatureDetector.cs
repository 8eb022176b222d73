// Written from the program's callers (the feature sets of 125 and 126): finds the feature when the response is a spin's, not the one the machine started with.
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public class NotStartSlotFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext) => !featureContext.CurrentResponse.Spin.IsStartGame;
    }
}

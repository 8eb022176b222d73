// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors.IsBonusDetector is used here but not held by this program.
// Detects a response that starts a bonus game.
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors
{
    public class IsBonusDetector : IsFreeSpinsFeatureDetector
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext) => featureContext.CurrentResponse.IsBonus;
    }
}

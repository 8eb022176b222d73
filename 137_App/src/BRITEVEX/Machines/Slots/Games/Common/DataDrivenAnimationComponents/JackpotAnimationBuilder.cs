// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.JackpotAnimationBuilder is used here but not held by this program.
// The old jackpot indication's bet-change animation: the "Update Set" animation of the "JackpotIndication" feature (the
// names its feature set and action source give) from the last feature event.
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents
{
    public partial class JackpotAnimationBuilder
    {
        public virtual AbstractIntervalAction BuildUpdateBetAnimation(FeaturesEventDto featuresEventDto) =>
            featuresEventDto.GetAnimationById(CommonConstants.JackpotIndicationFeatureId, "Update Set");
    }
}

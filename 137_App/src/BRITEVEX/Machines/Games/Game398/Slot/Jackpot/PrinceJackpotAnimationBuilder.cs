// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game398.Slot.Jackpot.PrinceJackpotAnimationBuilder is used here but not held by this program.
// 398's jackpot pools before the win lines: the "Anim Set" animation of the "JackpotIndication" feature (the names its
// feature set and action source give), an action as its callers add it beside the fly icon's (a dynamic null was ambiguous).
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Games.Game398.Slot.Jackpot
{
    public partial class PrinceJackpotAnimationBuilder
    {
        public virtual AbstractIntervalAction GetFeatureAnimationBeforeWinLines(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto) =>
            featuresEventDto.GetAnimationById(global::BRITEVEX.Machines.Slots.Games.Common.CommonConstants.JackpotIndicationFeatureId, "Anim Set");
    }
}

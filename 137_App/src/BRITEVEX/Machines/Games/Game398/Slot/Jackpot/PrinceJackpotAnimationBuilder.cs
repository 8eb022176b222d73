// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game398.Slot.Jackpot.PrinceJackpotAnimationBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game398.Slot.Jackpot
{
    public partial class PrinceJackpotAnimationBuilder
    {
        public virtual dynamic GetFeatureAnimationBeforeWinLines(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto) => default;
    }
}

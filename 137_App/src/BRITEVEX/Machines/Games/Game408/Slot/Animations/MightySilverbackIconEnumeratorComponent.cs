// Written from the program's callers: BRITEVEX.Machines.Games.Game408.Slot.Animations.MightySilverbackIconEnumeratorComponent (machine 408's
// icon enumerator) is used here but not held by this program: the machines' fake-reels enumerator, which machine 408 configures (its fake
// reels config) as one.
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using Monosyne;

namespace BRITEVEX.Machines.Games.Game408.Slot.Animations
{
    public class MightySilverbackIconEnumeratorComponent : DefaultFakeReelsIconEnumeratorComponent
    {
        public MightySilverbackIconEnumeratorComponent(Game game, PromotionsRepositoryComponent promotionEnabledProvider, IBetRange betRange)
            : base(game, promotionEnabledProvider, betRange)
        {
        }
    }
}

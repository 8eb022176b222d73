// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.FortuneReelFakeReelsIconEnumeratorComponent is used here but not held by this program.
// 423's set puts it in the icon enumerator's place (457 and 514 configure its fake reels), so it is a fake-reels icon
// enumerator: its config and UseChangeFakeReelsOnResponse are the base's.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class FortuneReelFakeReelsIconEnumeratorComponent : global::BRITEVEX.Machines.Slots.Components.FakeReels.FakeReelsIconEnumeratorComponent
    {
        public FortuneReelFakeReelsIconEnumeratorComponent(global::Monosyne.Game game, global::BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent promotionEnabledProvider, global::BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts.IBetRange betRange)
            : base(game, promotionEnabledProvider, betRange) { }
    }
}

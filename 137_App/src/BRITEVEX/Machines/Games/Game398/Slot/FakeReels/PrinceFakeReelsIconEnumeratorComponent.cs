// Written from the program's callers: BRITEVEX.Machines.Games.Game398.Slot.FakeReels.PrinceFakeReelsIconEnumeratorComponent (machine 398's
// fake-reels icon enumerator) is used here but not held by this program: the machines' fake-reels enumerator, which machine 398 configures
// (its fake reels config, which names no icon enumerator provider: the game's own enumerator) as one, enumerating the machine's symbols
// over its columns and rows (as the plain symbol provider does).
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using Monosyne;
using ReelsEngine;

namespace BRITEVEX.Machines.Games.Game398.Slot.FakeReels
{
    public class PrinceFakeReelsIconEnumeratorComponent : DefaultFakeReelsIconEnumeratorComponent
    {
        public PrinceFakeReelsIconEnumeratorComponent(Game game, PromotionsRepositoryComponent promotionEnabledProvider, IBetRange betRange)
            : base(game, promotionEnabledProvider, betRange)
        {
        }

        protected override IIconEnumerator CreateIconEnumerator() => new SymbolEnumerator(Params.SlotColumns, Params.SlotRows, Params.Symbols, null);
    }
}

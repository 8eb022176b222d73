// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules.ApplySymbolTypeRule is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules
{
    public partial class ApplySymbolTypeRule : global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.AbstractRulesChainHandler<global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.IFakeReelSet>
    {
        public ApplySymbolTypeRule() { }
        public ApplySymbolTypeRule(int mysteryFsAfterWheelBonusIconId, global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.SymbolTypes stacked) { }
    }
}
